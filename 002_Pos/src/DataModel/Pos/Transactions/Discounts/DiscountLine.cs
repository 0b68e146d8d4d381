using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts
{
    // A discount given to a sale line by the service calculation
    public class DiscountLine
    {
        public Money Amount { get; set; }
    }
}
