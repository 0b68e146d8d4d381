// Stand-in for the QRReader library (no package serves it): what a scanned QR code asks the app to do.
namespace QRReader.Enum
{
    public enum QRCodeFunctions
    {
        Unknown,
        AddMultipleBarcodes,
        AddLoyaltyContact
    }
}
