/*
 * Exception with a fixed message, raised when a transaction without sale lines is suspended.
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions
{
    public class SuspendWithNoSaleLinesException : Exception
    {
        public SuspendWithNoSaleLinesException()
            : base("A transaction without sale lines cannot be suspended")
        {
        }
    }
}
