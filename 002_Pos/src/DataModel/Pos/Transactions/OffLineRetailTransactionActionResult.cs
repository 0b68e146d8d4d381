namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    // The id and number the service gave the posted transaction
    public class OffLineRetailTransactionActionResult
    {
        public string NewId { get; set; }
        public string NewTransactionNumber { get; set; }
    }
}
