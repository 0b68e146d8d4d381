/*
 * Segment kinds; BarcodeParser reads any value other than Item, Price and CheckDigit as quantity.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public enum BarcodeSegmentType
    {
        Item,
        Price,
        Quantity,
        CheckDigit
    }
}
