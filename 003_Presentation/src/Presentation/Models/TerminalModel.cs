/*
 * Reads a terminal from the terminal repository, synchronously and with no error handling. AppData
 * uses it to load the current terminal the first time it is asked for.
 */
using Android.Content;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.Services.Pos.Terminals;

namespace Presentation.Models
{
    public class TerminalModel : BaseModel
    {
        private readonly ILocalTerminalRepository terminalRepository = new TerminalRepository();

        public TerminalModel(Context context) : base(context, null, true)
        {
        }

        // An UnknownTerminal (with an UnknownStore) until the terminal has been replicated.
        public Terminal GetTerminal(string terminalId)
        {
            return terminalRepository.GetTerminal(terminalId);
        }
    }
}
