// Stand-in for the QRReader library: a QR code holding several item barcodes.
using System.Collections.Generic;

namespace QRReader.Objects.ParseResult
{
    public class MultipleBarcodesParseResult : BaseParseResult
    {
        public List<QRBarcode> barcodes { get; set; } = new List<QRBarcode>();
    }
}
