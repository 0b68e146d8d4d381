/*
 * Async wrapper over ILogRepository. Each method runs the synchronous repository call on a
 * thread-pool task through Task.Run and awaits it, so the caller's thread is not blocked.
 * Filtering by level and type is left to the repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Pos.Log;

namespace MelriVik.Omni.Domain.Services.Pos.Log
{
    public class LogService
    {
        private ILogRepository logRepository;

        public LogService(ILogRepository logRepository)
        {
            this.logRepository = logRepository;
        }

        public async Task SaveAsync(DataModel.Pos.Log.Log log)
        {
            await Task.Run(() => logRepository.Save(log));
        }

        public async Task<List<DataModel.Pos.Log.Log>> GetAsync(LogLevel level, LogType type)
        {
            return await Task.Run(() => logRepository.Get(level, type));
        }

        public async Task<List<DataModel.Pos.Log.Log>> GetAllAsync()
        {
            return await Task.Run(() => logRepository.GetAll());
        }
    }
}
