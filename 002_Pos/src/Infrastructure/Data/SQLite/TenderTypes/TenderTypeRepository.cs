/*
 * Resolves tender types for a store from the replicated TenderType and StoreTenderType tables.
 * Every public lookup ends in FindTenderType, which joins the tender row with the store's settings
 * for it. It can also attach the change tender type. Lookups by function scan that function's
 * tender types in id order and return the first that resolves for the store, so the lowest usable
 * id wins. The foreign-currency overload first works out which tender types the store takes in a
 * currency other than its own.
 */
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes
{
    // usedTenderType: only tender types that the store uses (has a store tender type for); null when none is found
    public class TenderTypeRepository : ITenderTypeRepository
    {
        public TenderType GetTenderById(string tenderId, string storeId, bool usedTenderType = true)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // The final true also loads the change tender type.
                return FindTenderType(db, tenderId, storeId, usedTenderType, true);
            }
        }

        public TenderType GetTenderType(TenderTypeFunction function, string storeId, bool usedTenderType = true)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // With function Cash on ids "1" and "3" and only "3" set up for the store, "1"
                // resolves to null when usedTenderType is true, so "3" is returned.
                return db.Table<TenderTypeRow>().Where(x => x.Function == function).OrderBy(x => x.Id).ToList()
                    .Select(x => FindTenderType(db, x.Id, storeId, usedTenderType, true)).FirstOrDefault(x => x != null);
            }
        }

        // A foreign-currency tender type is one the store takes in a currency other than its own
        public TenderType GetTenderType(TenderTypeFunction function, bool foreignCurrency, string storeId, bool usedTenderType = true)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Null when the store row is missing, so every currency row with a code counts as
                // foreign.
                var storeCurrency = db.Find<StoreRow>(storeId)?.CurrencyCode;
                var foreignTenderIds = db.Table<StoreTenderTypeCurrencyRow>().Where(x => x.StoreId == storeId).ToList().Where(x => x.CurrencyCode != storeCurrency).Select(x => x.TenderTypeId).ToList();
                // foreignCurrency true keeps only those ids and false only the rest; a tender type
                // without a store currency row counts as not foreign.
                return db.Table<TenderTypeRow>().Where(x => x.Function == function).OrderBy(x => x.Id).ToList()
                    .Where(x => foreignTenderIds.Contains(x.Id) == foreignCurrency)
                    .Select(x => FindTenderType(db, x.Id, storeId, usedTenderType, true)).FirstOrDefault(x => x != null);
            }
        }

        public string GetTenderTypeIdByCurrencyCode(string currencyCode, string storeId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // When the store takes the currency with several tender types, the lowest id wins.
                return db.Table<StoreTenderTypeCurrencyRow>().Where(x => x.StoreId == storeId && x.CurrencyCode == currencyCode).OrderBy(x => x.TenderTypeId).FirstOrDefault()?.TenderTypeId;
            }
        }

        // The change tender type is read one level deep, so a tender type that is its own change tender makes no loop
        private static TenderType FindTenderType(SQLiteConnection db, string tenderId, string storeId, bool usedTenderType, bool withChangeTenderType)
        {
            var row = db.Find<TenderTypeRow>(tenderId);
            var storeRow = db.Table<StoreTenderTypeRow>().Where(x => x.StoreId == storeId && x.TenderTypeId == tenderId).FirstOrDefault();
            // The tender row must always exist; the store row is required only when usedTenderType
            // is true.
            if (row == null || (usedTenderType && storeRow == null))
            {
                return null;
            }
            // Without a store row the store-specific settings keep their defaults and no change
            // tender is loaded.
            var tenderType = new TenderType { Id = row.Id, Function = row.Function };
            if (storeRow != null)
            {
                tenderType.ValidOnMobilePOS = storeRow.ValidOnMobilePOS;
                tenderType.RoundOff = storeRow.RoundOff;
                tenderType.RoundOffType = storeRow.RoundOffType;
                if (withChangeTenderType && !string.IsNullOrEmpty(storeRow.ChangeTenderTypeId))
                {
                    // usedTenderType false finds the change tender even without a store row for
                    // it, and withChangeTenderType false stops the recursion.
                    tenderType.ChangeTenderType = FindTenderType(db, storeRow.ChangeTenderTypeId, storeId, false, false);
                }
            }
            return tenderType;
        }
    }
}
