/*
 * One sale line of a loyalty transaction: number, item, description, variant, quantity and amount
 * as Money.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Loyalty.Transactions
{
    public class LoySaleLine
    {
        public int LineNumber { get; set; }
        public string ItemId { get; set; }
        public string ItemDescription { get; set; }
        public string VariantId { get; set; }
        public decimal Quantity { get; set; }
        public Money Amount { get; set; }
    }
}
