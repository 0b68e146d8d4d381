// Stand-in for the QRReader library: a parsed QR code.
using QRReader.Enum;

namespace QRReader.Objects.ParseResult
{
    public class BaseParseResult
    {
        public QRCodeFunctions Function { get; set; }
    }
}
