// Stand-in for the Verifone Point payment terminal library: pairing with the terminal. There is no terminal:
// registering needs an address and port, gives a pin code to key in and links the terminal; the connection
// is OK while it is linked.
using System;
using System.Threading.Tasks;
using DordaVia.Infrastructure.ExternalAccessory;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using MelriVik.Omni.Domain.DataModel.Pos.Log;

namespace Infrastructure.ExternalAccessory.Verifone.Point
{
    public class EAManagement : IEAManagement
    {
        private static bool registered;

        private readonly ILogger logger;
        private readonly VerifonePoint settings = new VerifonePoint();

        public EAManagement(ILogger logger)
        {
            this.logger = logger;
        }

        public VerifonePoint VerifonePoint
        {
            get { return settings; }
        }

        public async Task<bool> RegisterDeviceAsync(Action<string> pinCodeReceived)
        {
            if (string.IsNullOrEmpty(settings.IPAddress) || settings.MainPort <= 0)
            {
                await logger.Log(LogLevel.Error, LogType.Integration, "Verifone Point: no address to register with");
                return false;
            }
            pinCodeReceived(new Random().Next(1000, 10000).ToString());
            registered = true;
            await logger.Log(LogLevel.Information, LogType.Integration, "Verifone Point registered at " + settings.IPAddress + ":" + settings.MainPort);
            return true;
        }

        public async Task<bool> UnregisterDeviceAsync(Action<string> statusReceived)
        {
            registered = false;
            await logger.Log(LogLevel.Information, LogType.Integration, "Verifone Point unregistered");
            return true;
        }

        public Task<ConnectionStatus> GetConnectionStatusAsync()
        {
            return Task.FromResult(registered ? ConnectionStatus.OK : ConnectionStatus.NotRegistered);
        }
    }
}
