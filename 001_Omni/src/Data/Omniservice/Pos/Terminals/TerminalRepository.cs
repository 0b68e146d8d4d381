/*
 * Reads the last receipt id for a terminal by sending terminalId to a remote endpoint through the
 * inherited PostData call, and returns its string result unchanged.
 */
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Terminals
{
    public class TerminalRepository : BaseRepository, IRemoteTerminalRepository
    {
        public string GetLastReceiptID(string terminalId)
        {
            const string URL = "ReceiptNumberGetLast";
            var req = new
            {
                terminalId = terminalId
            };

            return PostData<string>(req, URL);
        }
    }
}
