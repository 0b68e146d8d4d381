/*
 * Kinds of barcode a scanner reports along with the scanned code.
 */
namespace Infrastructure.ExternalAccessory.BarcodeScanner
{
    public enum BarcodeType
    {
        Unknown,
        ITEMBARCODE,
        QrCode
    }
}
