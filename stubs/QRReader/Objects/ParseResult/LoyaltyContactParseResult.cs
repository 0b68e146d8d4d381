// Stand-in for the QRReader library: a QR code holding a loyalty member card.
namespace QRReader.Objects.ParseResult
{
    public class LoyaltyContactParseResult : BaseParseResult
    {
        public string CardId { get; set; }
    }
}
