// Stands in for the back-office Omni web service: replication of the master data in batches.
// Record n of a table (in data-file order) has key n. A call returns the records after lastKey ("" = from the
// start), at most batchSize (0 = all), up to maxKey when the client sends one above lastKey (the end of the
// run it started), else up to the table's last key; RecordsRemaining counts what is left of the run.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Replication;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using Newtonsoft.Json.Linq;

namespace OmniServer
{
    public partial class Server
    {
        private void AddReplication()
        {
            Repl<ReplItemResponse, RetailItem>("ReplicateItems", s => data.Items);
            Repl<ReplItemUnitOfMeasureResponse, ItemUnitOfMeasure>("ReplInvItemUOM", s => data.Items.SelectMany(x => x.ItemUnitOfMeasures));
            Repl<ReplBarcodeResponse, Barcode>("ReplicateBarcodes", s => data.Barcodes);
            Repl<ReplBarcodeMaskResponse, BarcodeMask>("ReplInvBarcodeMasks", s => data.BarcodeMasks);
            Repl<ReplBarcodeMaskSegmentResponse, BarcodeMaskSegment>("ReplInvBarcodeMaskSegments", s => data.BarcodeMasks.SelectMany(x => x.Segments));
            Repl<ReplExtendedVariantValuesResponse, ExtendedVariant>("ReplicateExtendedVariantValues", s => data.ExtendedVariants);
            Repl<ReplItemCategoryResponse, ReplItemCategory>("ReplicateItemCategories", s => data.ItemCategories);
            Repl<ReplProductGroupResponse, ReplProductGroup>("ReplicateProductGroups", s => data.ProductGroups);
            Repl<ReplStaffResponse, Staff>("ReplicateStaff", s => data.Staff.Where(x => s == "" || data.StaffStoreLinks.Any(l => l.StaffId == x.Id && l.StoreId == s)));
            Repl<ReplSystemSettingsResponse, ReplSystemSetting>("ReplicateSystemSettings", s => data.SystemSettings);
            Repl<ReplUnitOfMeasureResponse, UnitOfMeasure>("ReplicateUnitOfMeasure", s => data.UnitsOfMeasure);
            Repl<ReplItemVariantRegistrationResponse, VariantRegistration>("ReplicateItemVariantRegistration", s => data.Items.SelectMany(x => x.Variants));
            Repl<ReplPriceResponse, ReplPrice>("ReplicatePrice", s => data.Prices.Where(x => Matches(x.StoreId, s)));
            Repl<ReplCurrencyResponse, Currency>("ReplicateCurrency", s => data.Currencies);
            Repl<ReplCurrencyExchRateResponse, CurrencyExchRate>("ReplicateCurrencyExchRate", s => data.ExchangeRates);
            Repl<ReplCustomerResponse, Customer>("ReplicateCustomer", s => data.Customers);
            Repl<ReplDiscountResponse, ReplDiscount>("ReplicateDiscounts", s => data.Discounts.Where(x => Matches(x.StoreId, s)));
            Repl<ReplStoreResponse, Store>("ReplicateStores", s => data.Stores);
            Repl<ReplTaxSetupResponse, ReplTaxSetup>("ReplicateTaxSetup", s => data.TaxSetup);
            Repl<ReplTerminalResponse, Terminal>("ReplicateTerminals", s => data.Terminals.Where(x => Matches(x.Store.Id, s)));
            Repl<ReplTenderTypeResponse, TenderType>("ReplicateTenderType", s => data.TenderTypes);
            Repl<ReplStoreTenderTypeResponse, ReplStoreTenderType>("ReplicateStoreTenderTypes", s => data.StoreTenderTypes.Where(x => Matches(x.StoreId, s)));
            Repl<ReplStoreTenderTypeCurrencyResponse, StoreTenderTypeCurrency>("ReplicateStoreTenderTypeCurrency", s => data.StoreTenderTypeCurrencies.Where(x => Matches(x.StoreId, s)));
            Repl<ReplPluResponse, PLUMenuRetailItem>("ReplicatePlu", s => data.Plu.Select(PluButton));
            Repl<ReplHospActionResponse, HospAction>("ReplicateHospAction", s => data.HospActions);
            Repl<ReplHospDiningTblMainStatusResponse, HospMainStatus>("ReplicateHospDiningTblMainStatus", s => data.HospMainStatuses);
            Repl<ReplHospStandardTextResponse, HospStandardText>("ReplicateHospStandardText", s => data.HospStandardTexts);
            Repl<ReplHospStatusActionSetlineResponse, ReplHospStatusSetLine>("ReplicateHospStatusActionSetline", s => data.HospActionSetLines);
            Repl<ReplHospStatusActionSetResponse, ReplHospStatusSet>("ReplicateHospStatusActionSet", s => data.HospActionSets);
            Repl<ReplHospStatusColorSetlineResponse, ReplHospStatusSetLine>("ReplicateHospStatusColorSetline", s => data.HospColorSetLines);
            Repl<ReplHospStatusColorSetResponse, ReplHospStatusSet>("ReplicateHospStatusColorSet", s => data.HospColorSets);
            Repl<ReplHospTypeResponse, HospType>("ReplicateHospType", s => data.HospTypes);
            Repl<ReplRestaurantMenuTypeResponse, RestaurantMenuType>("ReplicateRestaurantMenuType", s => data.RestaurantMenuTypes.Where(x => Matches(x.StoreId, s)));
            Repl<ReplStaffStoreLinkResponse, ReplStaffStoreLink>("ReplicateStaffStoreLink", s => data.StaffStoreLinks.Where(x => Matches(x.StoreId, s)));

            // Transactions the app took offline, calculated there: journaled as they are
            functions["ReplicateTransaction"] = a =>
            {
                Arg<ReplicateTransaction>(a, "list").Transactions.ForEach(x => Post(x, false));
                return true;
            };
        }

        // A PLU button: its item with the item's picture (96 x 96)
        private PLUMenuRetailItem PluButton(PLUMenuRetailItem plu)
        {
            var image = data.Images.Find(x => x.ItemId == plu.Item.Id && x.VariantId == null);
            var item = new RetailItem { Id = plu.Item.Id, Description = plu.Item.Description };
            if (image != null)
            {
                item.Images.Add(Draw(image, image.Id, JObject.Parse("{\"imageSize\": {\"Width\": 96, \"Height\": 96}}")));
            }
            return new PLUMenuRetailItem { PageId = plu.PageId, PageIndex = plu.PageIndex, Item = item };
        }

        private void Repl<TResponse, T>(string function, Func<string, IEnumerable<T>> table) where TResponse : ReplResponse<T>, new()
        {
            functions[function] = a =>
            {
                var records = table(Text(a, "storeId")).ToList();
                int last, max;
                int.TryParse(Text(a, "lastKey"), out last);
                int.TryParse(Text(a, "maxKey"), out max);
                if (max <= last || max > records.Count)
                {
                    max = records.Count;
                }
                var batchSize = (int?)a["batchSize"] ?? 0;
                var batch = records.Skip(last).Take(batchSize > 0 ? Math.Min(batchSize, max - last) : max - last).ToList();
                return new TResponse { Records = batch, LastKey = (last + batch.Count).ToString(), MaxKey = max.ToString(), RecordsRemaining = Math.Max(0, max - last - batch.Count) };
            };
        }
    }
}
