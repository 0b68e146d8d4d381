/*
 * Wraps a retail transaction as a single-property record.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class OffLineTransaction
    {
        public RetailTransaction RetailTransaction { get; set; }
    }
}
