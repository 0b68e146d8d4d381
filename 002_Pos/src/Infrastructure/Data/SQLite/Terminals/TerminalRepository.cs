/*
 * Reads terminal and store setup from the local SQLite database and turns the rows into domain
 * objects. Each public method opens its own connection through SqliteHelper and disposes it on
 * return. FindStore takes the open connection as a parameter, so a store and its currency are read
 * on the same connection. A missing terminal or store row gives an UnknownTerminal or UnknownStore
 * that carries the id asked for, never null, so callers test the type instead of checking for
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals
{
    public class TerminalRepository : ILocalTerminalRepository
    {
        // With its store and the store's currency, and the staff when the terminal has one
        public Terminal GetTerminal(string terminalId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = db.Find<TerminalRow>(terminalId);
                if (row == null)
                {
                    // When no terminal row has this id, callers get a special-case object holding
                    // the requested id.
                    return new UnknownTerminal(terminalId);
                }
                // GetUser opens a second connection of its own while this one is still open. An
                // empty or null StaffId leaves Staff null rather than an UnknownStaff.
                return new Terminal
                {
                    Id = row.Id,
                    Store = FindStore(db, row.StoreId),
                    Staff = string.IsNullOrEmpty(row.StaffId) ? null : new UserRepository().GetUser(row.StaffId),
                    DefaultHospType = row.DefaultHospType,
                    AutoLogOffAfterMin = row.AutoLogOffAfterMin,
                    TerminalType = row.TerminalType
                };
            }
        }

        public int GetTerminalCount()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Counts every terminal row, giving 0 when the table is empty.
                return db.Table<TerminalRow>().Count();
            }
        }

        public List<Store> GetStores()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // The first ToList finishes the query, ordered by Id, before FindStore runs for
                // each row on the same open connection. Each store is then read again by its key,
                // so its currency is filled in the same way as in GetStore.
                return db.Table<StoreRow>().OrderBy(x => x.Id).ToList().Select(x => FindStore(db, x.Id)).ToList();
            }
        }

        public Store GetStore(string storeId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return FindStore(db, storeId);
            }
        }

        private static Store FindStore(SQLiteConnection db, string storeId)
        {
            var row = db.Find<StoreRow>(storeId);
            // The currency is read through CurrencyRepository.FindCurrency on the same connection.
            // An unknown store gets no currency lookup.
            return row == null ? new UnknownStore(storeId) : new Store { Id = row.Id, Currency = CurrencyRepository.FindCurrency(db, row.CurrencyCode) };
        }
    }
}
