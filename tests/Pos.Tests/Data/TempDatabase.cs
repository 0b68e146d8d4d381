using System;
using System.IO;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using Xunit;

namespace Pos.Tests.Data
{
    // The local database is one file for the process: tests that use it run one at a time, each on a new file
    [CollectionDefinition("LocalDatabase")]
    public class LocalDatabaseCollection
    {
    }

    /// <summary>
    /// Base class for tests that need their own local database. Tables are created in a fresh temp
    /// file, and Dispose deletes that file.
    /// </summary>
    public abstract class TempDatabase : IDisposable
    {
        protected readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), "pos-test-" + Guid.NewGuid().ToString("N") + ".db3");

        protected TempDatabase()
        {
            DB.CreateTables(DatabaseFile);
        }

        public void Dispose()
        {
            File.Delete(DatabaseFile);
        }
    }
}
