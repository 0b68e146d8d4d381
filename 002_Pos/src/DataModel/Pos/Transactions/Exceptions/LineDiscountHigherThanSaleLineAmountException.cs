/*
 * Exception with a fixed message, raised when a line discount is above the sale line amount; it
 * takes no arguments.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class LineDiscountHigherThanSaleLineAmountException : Exception
    {
        public LineDiscountHigherThanSaleLineAmountException()
            : base("The line discount cannot be higher than the sale line amount")
        {
        }
    }
}
