/*
 * A barcode mask for BarcodeParser: the prefix a code must start with, and its segments, which
 * start as an empty list.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class BarcodeMask
    {
        public string Id { get; set; }
        public string Prefix { get; set; }
        public List<BarcodeMaskSegment> Segments { get; set; } = new List<BarcodeMaskSegment>();
    }
}
