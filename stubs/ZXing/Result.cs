// Stand-in for the ZXing.Net library: a decoded barcode.
namespace ZXing
{
    public class Result
    {
        public Result(string text, BarcodeFormat format)
        {
            Text = text;
            BarcodeFormat = format;
        }

        public string Text { get; }

        public BarcodeFormat BarcodeFormat { get; }
    }
}
