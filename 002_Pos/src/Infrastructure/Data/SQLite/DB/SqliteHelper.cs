using System;
using System.IO;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB
{
    public static class SqliteHelper
    {
        public static string DatabaseFilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MelriVikMobilePos.db3");

        // One connection per call: replication writes while the screens read from other threads
        public static SQLiteConnection GetConnection()
        {
            var connection = new SQLiteConnection(DatabaseFilePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            connection.BusyTimeout = TimeSpan.FromSeconds(10);
            return connection;
        }
    }
}
