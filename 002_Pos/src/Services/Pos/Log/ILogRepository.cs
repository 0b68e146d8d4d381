/*
 * Declares log-entry storage: save, fetch and delete entries singly, by level and type, or in
 * bulk.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Log;

namespace MelriVik.Omni.Domain.Services.Pos.Log
{
    public interface ILogRepository
    {
        /// <summary>
        /// Log is fully qualified because, inside this namespace, plain Log resolves to the
        /// Services.Pos.Log namespace.
        /// </summary>
        void Save(DataModel.Pos.Log.Log log);

        void Delete(int id);

        void DeleteOldLogs();

        void DeleteAll();

        DataModel.Pos.Log.Log Get(int id);

        List<DataModel.Pos.Log.Log> Get(LogLevel level, LogType type);

        List<DataModel.Pos.Log.Log>  GetAll();
    }
}
