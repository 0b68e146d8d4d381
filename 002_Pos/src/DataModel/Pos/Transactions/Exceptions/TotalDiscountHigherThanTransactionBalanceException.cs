/*
 * Thrown by RetailTransaction.SetManualDiscountAmount when a whole-transaction discount exceeds
 * the balance plus the discount already given.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class TotalDiscountHigherThanTransactionBalanceException : Exception
    {
        public TotalDiscountHigherThanTransactionBalanceException()
            : base("The total discount cannot be higher than the transaction balance")
        {
        }
    }
}
