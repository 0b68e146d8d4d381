/*
 * Exception with a fixed message, raised when there is no transaction to suspend.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class SuspendNullTransactionException : Exception
    {
        public SuspendNullTransactionException()
            : base("There is no transaction to suspend")
        {
        }
    }
}
