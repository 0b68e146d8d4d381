/*
 * Checks that barcodes with an embedded price or quantity are read through masks. One in-memory
 * object serves as both item and mask source, and a price table supplies the unit price.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Pos.Items;
using Xunit;

namespace Pos.Tests.Domain
{
    public class ItemServiceTests
    {
        /// <summary>
        /// Builds a 13-digit layout: a 2-digit prefix, a 5-digit item segment, a 5-digit embedded
        /// value with the given decimals, and one check digit.
        /// </summary>
        private static BarcodeMask Mask(string prefix, BarcodeSegmentType embedded, int decimals)
        {
            return new BarcodeMask
            {
                Prefix = prefix,
                Segments = new List<BarcodeMaskSegment>
                {
                    new BarcodeMaskSegment { Number = 1, SegmentType = BarcodeSegmentType.Item, Length = 5 },
                    new BarcodeMaskSegment { Number = 2, SegmentType = embedded, Length = 5, Decimals = decimals },
                    new BarcodeMaskSegment { Number = 3, SegmentType = BarcodeSegmentType.CheckDigit, Length = 1 }
                }
            };
        }

        [Fact]
        public async Task BarcodeMasksReadEmbeddedPriceAndQuantity()
        {
            var items = new BarcodeItemRepository();
            items.Masks.Add(Mask("23", BarcodeSegmentType.Price, 2));
            items.Masks.Add(Mask("24", BarcodeSegmentType.Quantity, 3));
            // Masked items are keyed by prefix plus item segment, here 23 and 00042.
            items.ItemIdsByBarcode["2300042"] = "CHEESE";
            items.ItemIdsByBarcode["2400077"] = "APPLES";
            items.ItemIdsByBarcode["5701234567892"] = "MILK";
            var prices = new PriceTableRepository();
            prices.Prices["CHEESE"] = 20m;
            var service = new ItemService();

            var byPrice = await service.GetRetailItemByBarcodeAsync(items, items, prices, "S1", "2300042012347");
            Assert.Equal("CHEESE", byPrice.RetailItem.Id);
            // In 2300042012347 the value segment 01234 with 2 decimals gives 12.34; at 20 per unit
            // that is 12.34 / 20 = 0.617 units.
            Assert.Equal(12.34m, byPrice.Price);
            Assert.Equal(0.617m, byPrice.Qty);

            var byQuantity = await service.GetRetailItemByBarcodeAsync(items, items, prices, "S1", "2400077015008");
            Assert.Equal("APPLES", byQuantity.RetailItem.Id);
            // The segment 01500 with 3 decimals gives a quantity of 1.5.
            Assert.Equal(1.5m, byQuantity.Qty);

            // This code starts with neither prefix, so it is looked up whole and gets quantity 1.
            var plain = await service.GetRetailItemByBarcodeAsync(items, items, prices, "S1", "5701234567892");
            Assert.Equal("MILK", plain.RetailItem.Id);
            Assert.Equal(1m, plain.Qty);
        }
    }
}
