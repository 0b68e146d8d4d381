// Stand-in for the ZXing.Net.Mobile library: the camera barcode scanner. There is no camera: a scan reads the
// barcode fed to the host (Android.App.Device.Scan while the camera is open, or PendingBarcode before), or
// nothing when the user backs out of the camera. The symbology is told from the text: EAN/UPC by digit count,
// other plain codes as Code 128, structured text as a QR code.
using System.Linq;
using System.Threading.Tasks;
using Android.App;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        internal static Application Application { get; private set; }

        public static void Initialize(Application app)
        {
            Application = app;
        }

        public async Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            string text = await Device.OpenCamera();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            BarcodeFormat format = FormatOf(text);
            if (options?.PossibleFormats != null && options.PossibleFormats.Count > 0 && !options.PossibleFormats.Contains(format))
            {
                return null;
            }
            return new Result(text, format);
        }

        private static BarcodeFormat FormatOf(string text)
        {
            if (text.All(char.IsAsciiDigit))
            {
                switch (text.Length)
                {
                    case 8:
                        return BarcodeFormat.EAN_8;
                    case 12:
                        return BarcodeFormat.UPC_A;
                    case 13:
                        return BarcodeFormat.EAN_13;
                }
            }
            return text.All(c => char.IsAsciiLetterOrDigit(c) || c == '-' || c == '.') ? BarcodeFormat.CODE_128 : BarcodeFormat.QR_CODE;
        }
    }
}
