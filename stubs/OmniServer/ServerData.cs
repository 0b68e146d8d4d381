// Stands in for the back-office Omni web service: the master data it serves, read from data.json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Replication;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using Newtonsoft.Json;

namespace OmniServer
{
    public class ServerData
    {
        public List<Store> Stores { get; set; }
        public List<Terminal> Terminals { get; set; }
        public Dictionary<string, string> Printers { get; set; }
        public List<Staff> Staff { get; set; }
        public List<ReplStaffStoreLink> StaffStoreLinks { get; set; }
        public List<UnitOfMeasure> UnitsOfMeasure { get; set; }
        public List<ReplItemCategory> ItemCategories { get; set; }
        public List<ReplProductGroup> ProductGroups { get; set; }
        // Items carry their variants, and their units of measure where they have more than their base unit
        public List<RetailItem> Items { get; set; }
        public List<ExtendedVariant> ExtendedVariants { get; set; }
        public List<Barcode> Barcodes { get; set; }
        // Masks carry their segments
        public List<BarcodeMask> BarcodeMasks { get; set; }
        public List<ReplPrice> Prices { get; set; }
        public List<ReplDiscount> Discounts { get; set; }
        // Item id -> VAT percentage; the empty id holds the rate of all other items
        public List<ReplTaxSetup> TaxSetup { get; set; }
        public List<Currency> Currencies { get; set; }
        public List<CurrencyExchRate> ExchangeRates { get; set; }
        public List<TenderType> TenderTypes { get; set; }
        public List<ReplStoreTenderType> StoreTenderTypes { get; set; }
        public List<StoreTenderTypeCurrency> StoreTenderTypeCurrencies { get; set; }
        public List<PLUMenuRetailItem> Plu { get; set; }
        public List<ReplSystemSetting> SystemSettings { get; set; }
        public List<Customer> Customers { get; set; }
        public List<MemberContact> Contacts { get; set; }
        public List<Offer> Offers { get; set; }
        public List<Stock> Stock { get; set; }
        public Dictionary<string, List<string>> CrossSell { get; set; }
        public Dictionary<string, List<string>> Recommendations { get; set; }
        public List<Image> Images { get; set; }
        public List<HospAction> HospActions { get; set; }
        public List<HospMainStatus> HospMainStatuses { get; set; }
        public List<HospStandardText> HospStandardTexts { get; set; }
        public List<ReplHospStatusSet> HospActionSets { get; set; }
        public List<ReplHospStatusSetLine> HospActionSetLines { get; set; }
        public List<ReplHospStatusSet> HospColorSets { get; set; }
        public List<ReplHospStatusSetLine> HospColorSetLines { get; set; }
        public List<HospType> HospTypes { get; set; }
        public List<RestaurantMenuType> RestaurantMenuTypes { get; set; }
        // Status "1" is a free table; main and colour status move together
        public List<HospDiningTable> DiningTables { get; set; }
        // Hospitality type id -> the ids of its dining tables
        public Dictionary<string, List<string>> DiningAreas { get; set; }
        public List<DiningTableStep> DiningTableSteps { get; set; }

        public static ServerData Load(string file)
        {
            var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(file), Server.Json);
            data.Terminals.ForEach(x => x.Store = data.Stores.First(s => s.Id == x.Store.Id));
            data.Plu.ForEach(x => x.Item = data.Items.First(i => i.Id == x.Item.Id));
            data.Items.Where(x => x.ItemUnitOfMeasures.Count == 0).ToList().ForEach(x => x.ItemUnitOfMeasures.Add(new ItemUnitOfMeasure { Id = x.UnitOfMeasure.Id, ItemId = x.Id }));
            return data;
        }

        public string Setting(string id)
        {
            return SystemSettings.FirstOrDefault(x => x.Id == id)?.Value ?? string.Empty;
        }
    }

    // A published offer to all members (no ContactId) or to one, on any item (no ItemIds) or on some; it takes a percent off
    // the items or multiplies the points they earn. A coupon counts only when selected on the member card.
    public class Offer
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string ContactId { get; set; }
        public string StoreId { get; set; }
        public List<string> ItemIds { get; set; } = new List<string>();
        public decimal DiscountPercent { get; set; }
        public decimal PointsFactor { get; set; } = 1;
        public bool Coupon { get; set; }
    }

    // Stock of an item (variant) in a store; InboundQty arrives in InboundDays
    public class Stock
    {
        public string StoreId { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public decimal Qty { get; set; }
        public decimal InboundQty { get; set; }
        public int InboundDays { get; set; }
    }

    // An image is drawn in one colour (#RRGGBB) at the size asked; a store's image is its printer logo
    public class Image
    {
        public string Id { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public string StoreId { get; set; }
        public string Color { get; set; }
    }

    // A dining-table action takes a table of one main status to another
    public class DiningTableStep
    {
        public string ActionId { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }
}
