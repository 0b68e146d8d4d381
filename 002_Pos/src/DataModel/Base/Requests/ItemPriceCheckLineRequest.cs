/*
 * One line of an ItemPriceCheckRequest: item, variant, barcode, unit and quantity, plus the line's
 * own currency code and factor.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Requests
{
    public class ItemPriceCheckLineRequest
    {
        public int LineNumber { get; set; }
        public int LineType { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public string BarcodeId { get; set; }
        public string Uom { get; set; }
        public decimal Quantity { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyFactor { get; set; }
    }
}
