/*
 * Links a store and one of its tender types to a currency code, as one replicated record.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Currencies
{
    public class StoreTenderTypeCurrency
    {
        public string StoreId { get; set; }
        public string TenderTypeId { get; set; }
        public string CurrencyCode { get; set; }
    }
}
