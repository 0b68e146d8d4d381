/*
 * An exception carrying an ExternalAccessoryErrorCode, so callers can tell the timeout kinds apart
 * without parsing the message.
 */
using System;

namespace DordaVia.Infrastructure.ExternalAccessory.ExternalAccessoryManagement
{
    public class ExternalAccessoryException : Exception
    {
        public ExternalAccessoryException(ExternalAccessoryErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ExternalAccessoryErrorCode ErrorCode { get; }
    }
}
