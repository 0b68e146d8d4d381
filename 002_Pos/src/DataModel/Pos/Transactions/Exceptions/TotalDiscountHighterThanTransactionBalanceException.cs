using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class TotalDiscountHighterThanTransactionBalanceException : Exception
    {
        public TotalDiscountHighterThanTransactionBalanceException()
            : base("The total discount cannot be higher than the transaction balance")
        {
        }
    }
}
