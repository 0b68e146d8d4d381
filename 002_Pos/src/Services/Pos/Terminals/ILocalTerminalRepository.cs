/*
 * Adds local reads to the terminal repository: one terminal by id, the terminal count, and stores,
 * either all of them or one by id.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.Services.Pos.Terminals
{
    public interface ILocalTerminalRepository : ITerminalRepository
    {
        Terminal GetTerminal(string terminalId);

        int GetTerminalCount();

        List<Store> GetStores();

        Store GetStore(string storeId);
    }
}
