/*
 * Reports which replicated table is being filled right now, read from the replication progress
 * table through a connection opened and disposed for this one query.
 */
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport
{
    public class ReplicationStatusRepository
    {
        // The table being replicated now, as "Item 200/450"; empty when none is
        public string GetLastUpdatingTableStatus()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // When several tables are flagged as updating, the one with the latest LastUpdated
                // wins.
                var status = db.Table<ReplicationStatus>().Where(x => x.Updating).OrderByDescending(x => x.LastUpdated).FirstOrDefault();
                // The total is derived, not stored: 200 received and 250 remaining give 200/450.
                return status == null ? string.Empty : $"{status.TableName} {status.RecordsReceived}/{status.RecordsReceived + status.RecordsRemaining}";
            }
        }
    }
}
