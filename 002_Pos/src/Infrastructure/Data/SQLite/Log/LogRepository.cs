/*
 * Persists application log entries in the Log table and reads them back as domain logs, latest
 * first. Ids come from SQLite's auto-increment and are written back into the saved log. Get,
 * Delete and the ordering all depend on those ids. DeleteOldLogs keeps a rolling seven-day window
 * measured against the local clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using MelriVik.Omni.Domain.Services.Pos.Log;
using DomainLog = MelriVik.Omni.Domain.DataModel.Pos.Log.Log;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log
{
    public class LogRepository : ILogRepository
    {
        /// <summary>
        /// Age limit in days used by DeleteOldLogs.
        /// </summary>
        private const int KeepLogsDays = 7;

        public void Save(DomainLog log)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = new LogRow { TimeStamp = log.TimeStamp, LogLevel = log.LogLevel, LogType = log.LogType, Message = log.Message, Stacktrace = log.Stacktrace };
                db.Insert(row);
                // Insert fills the auto-increment Id on the row; copying it back lets the caller
                // later Get or Delete this entry.
                log.Id = row.Id;
            }
        }

        public void Delete(int id)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Deletes by primary key; an unknown id deletes nothing.
                db.Delete<LogRow>(id);
            }
        }

        public void DeleteOldLogs()
        {
            // Cutoff is local now minus seven days; run at noon, a log stamped eight days earlier
            // is deleted and one six days earlier kept.
            var oldest = DateTime.Now.AddDays(-KeepLogsDays);
            using (var db = SqliteHelper.GetConnection())
            {
                // Runs as a single DELETE in SQLite.
                db.Table<LogRow>().Delete(x => x.TimeStamp < oldest);
            }
        }

        public void DeleteAll()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.DeleteAll<LogRow>();
            }
        }

        public DomainLog Get(int id)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = db.Find<LogRow>(id);
                return row == null ? null : ToLog(row);
            }
        }

        // The logs of the type at the level or above, latest first
        public List<DomainLog> Get(LogLevel level, LogType type)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Ids grow with each insert, so ordering by Id descending gives the latest first.
                return db.Table<LogRow>().Where(x => x.LogType == type && x.LogLevel >= level).OrderByDescending(x => x.Id).ToList().Select(ToLog).ToList();
            }
        }

        // Latest first
        public List<DomainLog> GetAll()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return db.Table<LogRow>().OrderByDescending(x => x.Id).ToList().Select(ToLog).ToList();
            }
        }

        private static DomainLog ToLog(LogRow row)
        {
            // Copies every column, Id included.
            return new DomainLog { Id = row.Id, TimeStamp = row.TimeStamp, LogLevel = row.LogLevel, LogType = row.LogType, Message = row.Message, Stacktrace = row.Stacktrace };
        }
    }
}
