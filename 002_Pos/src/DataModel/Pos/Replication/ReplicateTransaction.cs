using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    // Offline transactions sent up to the service
    public class ReplicateTransaction
    {
        public List<RetailTransaction> Transactions { get; set; } = new List<RetailTransaction>();
    }
}
