/*
 * Result of a barcode lookup: the retail item with a price and quantity.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Items;

namespace MelriVik.Omni.Domain.DataModel.Pos.Barcodes
{
    public class BarcodeLookupResult
    {
        public RetailItem RetailItem { get; set; }
        public decimal Price { get; set; }
        public decimal Qty { get; set; }
    }
}
