/*
 * One segment of a mask; BarcodeParser reads segments in Number order, takes Length characters for
 * each, and reports Decimals for price and quantity.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class BarcodeMaskSegment
    {
        public string MaskId { get; set; }
        public int Number { get; set; }
        public BarcodeSegmentType SegmentType { get; set; }
        public int Length { get; set; }
        public int Decimals { get; set; }
    }
}
