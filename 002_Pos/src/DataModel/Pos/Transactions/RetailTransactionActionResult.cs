/*
 * Result of an action on a retail transaction, holding the transaction.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class RetailTransactionActionResult
    {
        public RetailTransaction Transaction { get; set; }
    }
}
