/*
 * Which wait timed out: linking the accessory service, or a response.
 */
namespace DordaVia.Infrastructure.ExternalAccessory.ExternalAccessoryManagement
{
    public enum ExternalAccessoryErrorCode
    {
        TimeoutOnWaitUntilServiceIsLinked,
        TimeoutOnWaitingForResponse
    }
}
