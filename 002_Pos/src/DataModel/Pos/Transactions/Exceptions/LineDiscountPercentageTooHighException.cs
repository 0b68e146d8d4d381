/*
 * Exception with a fixed message, raised when a line discount percentage is over 100; it takes no
 * arguments.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class LineDiscountPercentageTooHighException : Exception
    {
        public LineDiscountPercentageTooHighException()
            : base("The line discount percentage cannot be higher than 100")
        {
        }
    }
}
