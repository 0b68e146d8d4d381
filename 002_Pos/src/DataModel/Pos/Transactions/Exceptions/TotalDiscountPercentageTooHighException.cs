/*
 * Exception with a fixed message, raised when a total discount percentage is over 100; it takes no
 * arguments.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class TotalDiscountPercentageTooHighException : Exception
    {
        public TotalDiscountPercentageTooHighException()
            : base("The total discount percentage cannot be higher than 100")
        {
        }
    }
}
