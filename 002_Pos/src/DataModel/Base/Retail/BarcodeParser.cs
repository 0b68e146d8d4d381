/*
 * Splits a scanned barcode, using the first mask that fits, into an item code plus raw price and
 * quantity digits. ParseSegments walks the segments of a fitting mask. A barcode that no mask
 * accepts is returned whole, with zero price and quantity.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public static class BarcodeParser
    {
        // A mask applies when the barcode starts with its prefix and has the length of prefix plus segments.
        // The item barcode is the prefix followed by the item segments; price and quantity are read as digits.
        public static BarcodeParseResult Parse(List<BarcodeMask> masks, string barcode)
        {
            // A null mask list counts as empty; masks are tried in list order, and a non-numeric
            // price or quantity part moves on to the next mask.
            foreach (var mask in masks ?? new List<BarcodeMask>())
            {
                // A null prefix acts as empty, so that mask fits any barcode exactly as long as
                // its segments combined.
                var prefix = mask.Prefix ?? string.Empty;
                var segments = mask.Segments.OrderBy(x => x.Number).ToList();
                if (!barcode.StartsWith(prefix) || prefix.Length + segments.Sum(x => x.Length) != barcode.Length)
                {
                    continue;
                }
                var result = ParseSegments(barcode, prefix, segments);
                if (result != null)
                {
                    return result;
                }
            }
            return new BarcodeParseResult { ItemBarcode = barcode };
        }

        private static BarcodeParseResult ParseSegments(string barcode, string prefix, List<BarcodeMaskSegment> segments)
        {
            // Example: prefix 22 with Item 5, Price 5 (2 decimals) and CheckDigit 1, applied to
            // 2212345012345, gives ItemBarcode 2212345, Price 1234 and PriceDecimals 2; the digits
            // are not divided.
            var result = new BarcodeParseResult { ItemBarcode = prefix };
            var position = prefix.Length;
            foreach (var segment in segments)
            {
                var part = barcode.Substring(position, segment.Length);
                position += segment.Length;
                long number;
                if (segment.SegmentType == BarcodeSegmentType.Item)
                {
                    result.ItemBarcode += part;
                }
                else if (segment.SegmentType == BarcodeSegmentType.CheckDigit)
                {
                    continue;
                }
                else if (!long.TryParse(part, out number))
                {
                    return null;
                }
                else if (segment.SegmentType == BarcodeSegmentType.Price)
                {
                    result.Price = number;
                    result.PriceDecimals = segment.Decimals;
                }
                else
                {
                    result.Quantity = number;
                    result.QuantityDecimals = segment.Decimals;
                }
            }
            return result;
        }
    }
}
