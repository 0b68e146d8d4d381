/*
 * A loyalty transaction with receipt, store, terminal and transaction numbers, and sale lines that
 * start as an empty list.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Loyalty.Transactions
{
    public class LoyTransaction
    {
        public string ReceiptNumber { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransactionNumber { get; set; }
        public List<LoySaleLine> SaleLines { get; set; } = new List<LoySaleLine>();
    }
}
