/*
 * Severity of a log entry, from Information up to Error.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Log
{
    public enum LogLevel
    {
        Information,
        Warning,
        Error
    }
}
