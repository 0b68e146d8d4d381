/*
 * Exception with a fixed message, raised when a total discount is given on a zero amount.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class TotalDiscountZeroGrossAmountException : Exception
    {
        public TotalDiscountZeroGrossAmountException()
            : base("A total discount cannot be given on a zero amount")
        {
        }
    }
}
