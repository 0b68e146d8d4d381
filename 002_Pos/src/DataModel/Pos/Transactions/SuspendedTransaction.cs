/*
 * A suspended transaction as listed for the user: its id, description and date.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class SuspendedTransaction
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
    }
}
