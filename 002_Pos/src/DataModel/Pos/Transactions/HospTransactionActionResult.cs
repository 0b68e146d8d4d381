/*
 * Result of an action on a hospitality transaction: the transaction together with a warning
 * message.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class HospTransactionActionResult
    {
        public HospTransaction Transaction { get; set; }
        public string WarningMessage { get; set; }
    }
}
