/*
 * Connection result for the external accessory: OK or not registered.
 */
namespace Infrastructure.ExternalAccessory.ExternalAccessoryManagement
{
    public enum ConnectionStatus
    {
        OK,
        NotRegistered
    }
}
