/*
 * Names a transaction for printing by its store, terminal and transaction numbers.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public class PrinterRequest
    {
        public string StoreNo { get; set; }
        public string TerminalNo { get; set; }
        public string TransactionNo { get; set; }
    }
}
