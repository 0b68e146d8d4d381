// Stand-in for the Verifone Point payment terminal library: the terminal's barcode scanner. No terminal is
// attached, so it powers on and off and never reads a barcode.
using System;
using System.Threading.Tasks;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;

namespace Infrastructure.ExternalAccessory.Verifone.Point
{
    public class BarcodeScanner : IBarcodeScanner
    {
        public BarcodeScanner(IEAManagement management)
        {
        }

        public event Action<string, BarcodeType> BarcodeScanned;

        public Task PowerOnScanner()
        {
            return Task.CompletedTask;
        }

        public void PowerOffScanner()
        {
        }
    }
}
