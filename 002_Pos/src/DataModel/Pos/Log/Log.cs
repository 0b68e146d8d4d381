/*
 * One log entry with level, type, message and stack trace, stamped with the time it was created.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Log
{
    public class Log
    {
        public int Id { get; set; }
        /// <summary>
        /// DateTime.Now is local time, taken when the object is constructed, unless the setter
        /// overwrites it.
        /// </summary>
        public DateTime TimeStamp { get; set; } = DateTime.Now;
        public LogLevel LogLevel { get; set; }
        public LogType LogType { get; set; }
        public string Message { get; set; }
        public string Stacktrace { get; set; }
    }
}
