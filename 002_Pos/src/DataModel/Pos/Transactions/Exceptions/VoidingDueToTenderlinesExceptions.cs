/*
 * Exception with a fixed message, raised when voiding a transaction that has tender lines.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class VoidingDueToTenderlinesExceptions : Exception
    {
        public VoidingDueToTenderlinesExceptions()
            : base("The transaction has tender lines and cannot be voided")
        {
        }
    }
}
