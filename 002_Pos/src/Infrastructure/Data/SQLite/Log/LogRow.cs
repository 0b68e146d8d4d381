/*
 * Row class of the Log table; Id is assigned by SQLite on insert and grows with each entry, which
 * LogRepository uses to list the latest first.
 */
using System;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log
{
    [Table("Log")]
    public class LogRow
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public DateTime TimeStamp { get; set; }
        public LogLevel LogLevel { get; set; }
        public LogType LogType { get; set; }
        public string Message { get; set; }
        public string Stacktrace { get; set; }
    }
}
