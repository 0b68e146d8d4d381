/*
 * Replicated unit price together with the store, item, variant, unit of measure, customer discount
 * group and loyalty scheme it belongs to.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplPrice
    {
        public string StoreId { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public string UnitOfMeasureId { get; set; }
        public string CustomerDiscountGroup { get; set; }
        public string LoyaltySchemeCode { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
