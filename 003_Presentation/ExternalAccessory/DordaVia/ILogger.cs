/*
 * Asynchronous logging contract that takes a level, a type and a message text.
 */
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Pos.Log;

namespace DordaVia.Infrastructure.ExternalAccessory
{
    public interface ILogger
    {
        Task Log(LogLevel logLevel, LogType logType, string message);
    }
}
