/*
 * Registers and unregisters the external accessory, reporting a PIN code or status text through
 * callbacks, and reads its connection status.
 */
using System;
using System.Threading.Tasks;

namespace Infrastructure.ExternalAccessory.ExternalAccessoryManagement
{
    public interface IEAManagement
    {
        Task<bool> RegisterDeviceAsync(Action<string> pinCodeReceived);

        Task<bool> UnregisterDeviceAsync(Action<string> statusReceived);

        Task<ConnectionStatus> GetConnectionStatusAsync();
    }
}
