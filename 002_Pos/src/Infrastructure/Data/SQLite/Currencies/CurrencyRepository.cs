/*
 * Reads currencies, exchange rates and store tender-type currency links from the local SQLite
 * database, opening and disposing one connection per call through SqliteHelper. Each reader maps a
 * row class from CurrencyTables to its domain object. FindCurrency takes an already open
 * connection, so other code in the assembly can look up a currency inside its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies
{
    public class CurrencyRepository : ICurrencyRepository
    {
        public Currency GetCurrency(string currencyCode)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Follows FindCurrency's rules: a null code gives null, and an unknown code gives
                // a Currency with only its Id set.
                return FindCurrency(db, currencyCode);
            }
        }

        public CurrencyExchRate GetCurrencyExchRate(string currencyCode)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Find looks up by primary key, here the currency code; a missing row gives null,
                // not a rate of 1.
                var row = db.Find<CurrencyExchRateRow>(currencyCode);
                return row == null ? null : new CurrencyExchRate { CurrencyCode = row.CurrencyCode, CurrencyFactor = row.CurrencyFactor };
            }
        }

        public List<StoreTenderTypeCurrency> GetStoreTenderTypeCurrencies()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Rows are ordered by Key in the database and materialized by the first ToList,
                // then mapped in memory; an empty table gives an empty list.
                return db.Table<StoreTenderTypeCurrencyRow>().OrderBy(x => x.Key).ToList()
                    .Select(x => new StoreTenderTypeCurrency { StoreId = x.StoreId, TenderTypeId = x.TenderTypeId, CurrencyCode = x.CurrencyCode }).ToList();
            }
        }

        // A code that is not in the currency table stands for itself, without a symbol
        internal static Currency FindCurrency(SQLiteConnection db, string currencyCode)
        {
            // A null code returns before any lookup, because Find cannot look up a null key.
            if (currencyCode == null)
            {
                return null;
            }
            var row = db.Find<CurrencyRow>(currencyCode);
            return row == null ? new Currency { Id = currencyCode } : new Currency { Id = row.Id, Symbol = row.Symbol };
        }
    }
}
