/*
 * Adds one remote query to the terminal repository: the last receipt id for a given terminal id,
 * returned as a string.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.Staffs;
using MelriVik.Omni.Domain.Services.Pos.Currencies;

namespace MelriVik.Omni.Domain.Services.Pos.Terminals
{
    public interface IRemoteTerminalRepository : ITerminalRepository
    {
        string GetLastReceiptID(string terminalId);
    }
}
