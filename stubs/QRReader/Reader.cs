// Stand-in for the QRReader library (no package serves it). It reads the two QR codes the POS acts on, fields
// separated by '|':
//   BARCODES|<barcode>[*<qty>]|<barcode>[*<qty>]...   several items (qty 1 when left out)
//   CONTACT|<card id>                                  a loyalty member card
// Any other text parses as QRCodeFunctions.Unknown.
using System.Globalization;
using System.Linq;
using QRReader.Enum;
using QRReader.Objects;
using QRReader.Objects.ParseResult;

namespace QRReader
{
    public static class Reader
    {
        public static BaseParseResult ParseQRCode(string qrCode)
        {
            string[] fields = (qrCode ?? string.Empty).Trim().Split('|');
            string function = fields[0].Trim().ToUpperInvariant();
            if (function == "BARCODES" && fields.Length > 1)
            {
                var result = new MultipleBarcodesParseResult { Function = QRCodeFunctions.AddMultipleBarcodes };
                foreach (string field in fields.Skip(1).Where(f => f.Trim().Length > 0))
                {
                    string[] parts = field.Split('*');
                    decimal qty;
                    if (parts.Length < 2 || !decimal.TryParse(parts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out qty))
                    {
                        qty = 1;
                    }
                    result.barcodes.Add(new QRBarcode { Barcode = parts[0].Trim(), Qty = qty });
                }
                return result;
            }
            if (function == "CONTACT" && fields.Length > 1 && fields[1].Trim().Length > 0)
            {
                return new LoyaltyContactParseResult { Function = QRCodeFunctions.AddLoyaltyContact, CardId = fields[1].Trim() };
            }
            return new BaseParseResult { Function = QRCodeFunctions.Unknown };
        }
    }
}
