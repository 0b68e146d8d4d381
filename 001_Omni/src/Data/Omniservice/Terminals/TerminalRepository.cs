/*
 * Registers this device as a terminal: the ids and app type go to TerminalRegistration, with
 * appType as its number because no enum converter is set, and the bool reply is returned.
 */
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Terminals
{
    public class TerminalRepository : BaseRepository
    {
        public enum AppType
        {
            IPAD_POS
        }

        // Registers this device as the given terminal with the service
        public bool Registration(string terminalId, string uniqueId, AppType appType)
        {
            const string URL = "TerminalRegistration";
            var req = new
            {
                terminalId,
                uniqueId,
                appType
            };

            return PostData<bool>(req, URL);
        }
    }
}
