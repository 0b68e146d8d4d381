using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts
{
    // A manual discount as entered (amount or percentage); Amount holds the resulting amount
    public class Discount
    {
        public DiscountEntryType EntryType { get; set; }
        public Money Amount { get; set; }
        public decimal Percentage { get; set; }
    }
}
