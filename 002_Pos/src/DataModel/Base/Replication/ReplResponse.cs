using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    // One batch of a replicated table: the records after LastKey up to MaxKey, and how many are left
    public abstract class ReplResponse<T>
    {
        public List<T> Records { get; set; } = new List<T>();
        public string LastKey { get; set; }
        public string MaxKey { get; set; }
        public int RecordsRemaining { get; set; }
    }
}
