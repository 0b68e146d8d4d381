/*
 * Replicated discount record: a percent for a store, item and variant.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplDiscount
    {
        public string StoreId { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public decimal DiscountPercent { get; set; }
    }
}
