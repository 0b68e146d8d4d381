/*
 * Lists the symbologies the camera scanner looks for and maps a decoded ZXing format onto the
 * app's barcode type.
 */
using System.Collections.Generic;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using ZXing;

namespace Presentation.Utils.Utils
{
    public static class CameraBarcodeScannerUtils
    {
        // Item barcodes, and the QR codes that add several items or a loyalty contact.
        public static List<BarcodeFormat> GetSupportedBarcodeFormats()
        {
            return new List<BarcodeFormat>
            {
                BarcodeFormat.EAN_13,
                BarcodeFormat.EAN_8,
                BarcodeFormat.UPC_A,
                BarcodeFormat.UPC_E,
                BarcodeFormat.CODE_39,
                BarcodeFormat.CODE_128,
                BarcodeFormat.QR_CODE
            };
        }

        public static BarcodeType BarcodeFormatToBarcodeType(BarcodeFormat format)
        {
            // Only QR codes are told apart. Every other format, including ones missing from the
            // supported list, counts as an item barcode.
            return format == BarcodeFormat.QR_CODE ? BarcodeType.QrCode : BarcodeType.ITEMBARCODE;
        }
    }
}
