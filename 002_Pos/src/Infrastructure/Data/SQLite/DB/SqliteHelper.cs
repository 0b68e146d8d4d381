using System;
using System.IO;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB
{
    public static class SqliteHelper
    {
        // In the app's home folder (Personal would be ~/Documents here, empty when it does not exist)
        public static string DatabaseFilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "MelriVikMobilePos.db3");

        // One connection per call: replication writes while the screens read from other threads
        public static SQLiteConnection GetConnection()
        {
            var connection = new SQLiteConnection(DatabaseFilePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            connection.BusyTimeout = TimeSpan.FromSeconds(10);
            return connection;
        }
    }
}
