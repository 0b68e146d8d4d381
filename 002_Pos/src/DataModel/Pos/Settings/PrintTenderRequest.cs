/*
 * Asks for a tender receipt to be printed for a store, terminal and staff member, stating which
 * copies to print, whether to print them as copies, the tender's authorization state and the kind
 * of transaction.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public class PrintTenderRequest
    {
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string StaffId { get; set; }
        public PrintMethod PrintMethod { get; set; }
        public bool PrintAsCopy { get; set; }
        public PrintPaymentReceiptCode PrintPaymentReceiptCode { get; set; }
        public PrintTenderStatus PrintTenderStatus { get; set; }
        public TenderTransactionType TransactionType { get; set; }
    }
}
