/*
 * Exception with a fixed message, raised when a suspended transaction cannot be found.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class SuspendedTransactionNotFoundException : Exception
    {
        public SuspendedTransactionNotFoundException()
            : base("The suspended transaction was not found")
        {
        }
    }
}
