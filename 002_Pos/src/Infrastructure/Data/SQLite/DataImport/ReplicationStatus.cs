using System;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport
{
    // Progress of one replicated table; LastKey is where the next incremental replication goes on from
    public class ReplicationStatus
    {
        [PrimaryKey]
        public string TableName { get; set; }
        public string LastKey { get; set; }
        public string MaxKey { get; set; }
        public bool Updating { get; set; }
        public int RecordsReceived { get; set; }
        public int RecordsRemaining { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
