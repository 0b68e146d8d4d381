/*
 * BarcodeParser's output: the item code plus raw price and quantity integers, with their decimal
 * counts kept separately.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class BarcodeParseResult
    {
        public string ItemBarcode { get; set; }
        public decimal Price { get; set; }
        public int PriceDecimals { get; set; }
        public long Quantity { get; set; }
        public int QuantityDecimals { get; set; }
    }
}
