/*
 * Amount and Percent alias the longer names, so each pair shares the value 0 or 1 and compares
 * equal.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts
{
    public enum DiscountEntryType
    {
        DiscountAmount,
        DiscountPercent,
        Amount = DiscountAmount,
        Percent = DiscountPercent
    }
}
