/*
 * Builds POS retail items from the replicated item, barcode, price, unit, variant and PLU tables.
 * Each public lookup opens one connection and passes it to static helpers. ToRetailItem is the
 * common mapper: it resolves the unit, prices the item through FindPrice and takes the currency
 * from the store of the matched price. A barcode lookup resolves the barcode row, then delegates
 * to the id lookup and adds the barcode and selected variant. Unknown ids and barcodes yield
 * UnknownRetailItem, never null.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.Services.Pos.Items;
using Newtonsoft.Json;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items
{
    public class ItemRepository : ILocalItemRepository
    {
        public RetailItem GetRetailItemById(string itemId, string uomId = "")
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = db.Find<ItemRow>(itemId);
                if (row == null)
                {
                    // An unknown id yields an UnknownRetailItem carrying the requested id instead
                    // of null.
                    return new UnknownRetailItem(itemId);
                }
                // An explicit uomId overrides the item's base unit, and the price is looked up for
                // the chosen unit.
                var item = ToRetailItem(db, row, string.IsNullOrEmpty(uomId) ? row.UnitOfMeasureId : uomId);
                // Units and variants are loaded only here; list queries that call ToRetailItem
                // directly leave them unset.
                item.ItemUnitOfMeasures = LoadItemUnitOfMeasures(db, itemId);
                item.Variants = LoadVariants(db, itemId);
                return item;
            }
        }

        public RetailItem GetRetailItemByBarcode(string barcode, string uomId = "")
        {
            BarcodeRow row;
            using (var db = SqliteHelper.GetConnection())
            {
                // Barcode ids are stored upper case, so "abc123" finds row "ABC123"; this
                // connection is closed before GetRetailItemById opens its own.
                row = db.Find<BarcodeRow>(barcode.ToUpperInvariant());
            }
            if (row == null)
            {
                return new UnknownRetailItem(barcode);
            }
            // A unit fixed on the barcode wins over the caller's uomId; an empty barcode unit lets
            // the caller's choice apply.
            var item = GetRetailItemById(row.ItemId, string.IsNullOrEmpty(row.UnitOfMeasureId) ? uomId : row.UnitOfMeasureId);
            item.Barcode = new Barcode { Id = row.Id, ItemId = row.ItemId, VariantId = row.VariantId, UnitOfMeasureId = row.UnitOfMeasureId };
            // Stays null when the barcode has no variant or that variant is not among the item's
            // variants.
            item.SelectedVariant = item.Variants.FirstOrDefault(x => x.Id == row.VariantId);
            return item;
        }

        public List<RetailItem> GetRetailItems(bool loadDetails)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var rows = db.Table<ItemRow>().OrderBy(x => x.Id).ToList();
                // With details, each item goes through GetRetailItemById, which opens another
                // connection per item while this one stays open; without, all items are mapped on
                // this connection with their base unit.
                return loadDetails ? rows.Select(x => GetRetailItemById(x.Id)).ToList() : rows.Select(x => ToRetailItem(db, x, x.UnitOfMeasureId)).ToList();
            }
        }

        public List<RetailItem> GetRetailItemsByItemSearch(string searchString)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Substring match on id or description; SQLite LIKE ignores ASCII letter case by
                // default, and % or _ in the search text act as wildcards.
                var pattern = "%" + searchString + "%";
                return db.Query<ItemRow>("SELECT * FROM Item WHERE Id LIKE ? OR Description LIKE ? ORDER BY Id", pattern, pattern)
                    .Select(x => ToRetailItem(db, x, x.UnitOfMeasureId)).ToList();
            }
        }

        public List<PLUMenuRetailItem> GetPLUMenuRetailItems()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var result = new List<PLUMenuRetailItem>();
                // Buttons are ordered by page, then by position on the page; PLU rows whose item
                // is missing are skipped.
                foreach (var plu in db.Table<PluRow>().OrderBy(x => x.PageId).ThenBy(x => x.PageIndex).ToList())
                {
                    var row = db.Find<ItemRow>(plu.ItemId);
                    if (row != null)
                    {
                        var item = ToRetailItem(db, row, row.UnitOfMeasureId);
                        if (!string.IsNullOrEmpty(plu.Image))
                        {
                            // The button's picture is added to the item's images.
                            item.Images.Add(new ImageView { Image = plu.Image });
                        }
                        result.Add(new PLUMenuRetailItem { PageId = plu.PageId, PageIndex = plu.PageIndex, Item = item });
                    }
                }
                return result;
            }
        }

        public UnitOfMeasure UnitOfMeasureGetById(string id)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return FindUnitOfMeasure(db, id);
            }
        }

        public List<VariantRegistration> GetVariantsByItemId(string itemId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return LoadVariants(db, itemId);
            }
        }

        public List<ItemUnitOfMeasure> ItemUnitOfMeasuresGetByItemId(string itemId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return LoadItemUnitOfMeasures(db, itemId);
            }
        }

        // The best matching price: a field left empty in the price table matches any value; storeId null matches any store
        internal static PriceRow FindPrice(SQLiteConnection db, string storeId, string itemId, string variantId, string uomId, string customerDiscountGroup, string loyaltySchemeCode)
        {
            // Only the item's rows come from SQLite; store and field matching run in memory. A
            // specific field adds weight: variant 8, unit 4, discount group 2, loyalty scheme 1,
            // so variant outweighs the other three together. For unit "PCS", a row with only unit
            // PCS scores 4 and a row with all fields empty scores 0, so the PCS row wins; a row
            // with unit "BOX" is filtered out.
            return db.Table<PriceRow>().Where(x => x.ItemId == itemId).ToList()
                .Where(x => storeId == null || x.StoreId == storeId)
                .Where(x => Matches(x.VariantId, variantId) && Matches(x.UnitOfMeasureId, uomId) && Matches(x.CustomerDiscountGroup, customerDiscountGroup) && Matches(x.LoyaltySchemeCode, loyaltySchemeCode))
                .OrderByDescending(x => (x.VariantId != "" ? 8 : 0) + (x.UnitOfMeasureId != "" ? 4 : 0) + (x.CustomerDiscountGroup != "" ? 2 : 0) + (x.LoyaltySchemeCode != "" ? 1 : 0))
                .FirstOrDefault();
        }

        private static bool Matches(string field, string value)
        {
            // Only an empty field is a wildcard; a null value is treated as empty, while a null
            // field matches nothing.
            return field == "" || field == (value ?? "");
        }

        private static RetailItem ToRetailItem(SQLiteConnection db, ItemRow row, string uomId)
        {
            // Prices across all stores for the plain case of no variant, discount group or loyalty
            // scheme, so only rows with those fields empty qualify.
            var price = FindPrice(db, null, row.Id, "", uomId, "", "");
            // Without a price the amount is 0 and no store is looked up.
            var store = price == null ? null : db.Find<StoreRow>(price.StoreId);
            return new RetailItem
            {
                Id = row.Id,
                Description = row.Description,
                Detail = row.Detail,
                CrossSellingExists = row.CrossSellingExists,
                UnitOfMeasure = string.IsNullOrEmpty(uomId) ? null : FindUnitOfMeasure(db, uomId) ?? new UnitOfMeasure { Id = uomId },
                Price = new Money(price?.UnitPrice ?? 0, CurrencyRepository.FindCurrency(db, store?.CurrencyCode))
            };
        }

        private static UnitOfMeasure FindUnitOfMeasure(SQLiteConnection db, string id)
        {
            var row = db.Find<UnitOfMeasureRow>(id);
            // Null when the unit is unknown; ToRetailItem then falls back to a unit holding only
            // the id.
            return row == null ? null : new UnitOfMeasure { Id = row.Id, Description = row.Description };
        }

        private static List<ItemUnitOfMeasure> LoadItemUnitOfMeasures(SQLiteConnection db, string itemId)
        {
            // Ordered by unit id, so repeated calls give the same list order.
            return db.Table<ItemUnitOfMeasureRow>().Where(x => x.ItemId == itemId).OrderBy(x => x.Id).ToList()
                .Select(x => new ItemUnitOfMeasure { Id = x.Id, ItemId = x.ItemId }).ToList();
        }

        private static List<VariantRegistration> LoadVariants(SQLiteConnection db, string itemId)
        {
            // Dimensions holds a JSON string list; ["Red","M"] becomes two entries.
            return db.Table<VariantRow>().Where(x => x.ItemId == itemId).OrderBy(x => x.Id).ToList()
                .Select(x => new VariantRegistration { Id = x.Id, ItemId = x.ItemId, Dimensions = JsonConvert.DeserializeObject<List<string>>(x.Dimensions) }).ToList();
        }
    }
}
