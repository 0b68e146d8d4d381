/*
 * Replicated tax percentage for one item id.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplTaxSetup
    {
        public string ItemId { get; set; }
        public decimal TaxPercent { get; set; }
    }
}
