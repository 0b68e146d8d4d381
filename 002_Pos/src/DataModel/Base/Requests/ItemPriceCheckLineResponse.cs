/*
 * A priced line of a price check: item, variant, price and its currency code.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Requests
{
    public class ItemPriceCheckLineResponse
    {
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public decimal Price { get; set; }
        public string CurrencyCode { get; set; }
    }
}
