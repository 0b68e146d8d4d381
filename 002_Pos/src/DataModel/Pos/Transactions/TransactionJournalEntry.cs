using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    // A posted transaction in the service's journal; store, terminal and transaction number open it as a JournalTransaction
    public class TransactionJournalEntry
    {
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransactionNumber { get; set; }
        public string ReceiptNumber { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// A plain decimal; the entry carries no currency of its own.
        /// </summary>
        public decimal Amount { get; set; }
    }
}
