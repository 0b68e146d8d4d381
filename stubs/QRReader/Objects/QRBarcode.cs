// Stand-in for the QRReader library: one barcode of a QR code, with its quantity.
namespace QRReader.Objects
{
    public class QRBarcode
    {
        public string Barcode { get; set; }
        public decimal Qty { get; set; }
    }
}
