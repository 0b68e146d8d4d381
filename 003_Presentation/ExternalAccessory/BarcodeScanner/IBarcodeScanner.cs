/*
 * Scanner contract: power on asynchronously, power off, and receive each scanned code with its
 * type through an event.
 */
using System;
using System.Threading.Tasks;

namespace Infrastructure.ExternalAccessory.BarcodeScanner
{
    public interface IBarcodeScanner
    {
        event Action<string, BarcodeType> BarcodeScanned;

        Task PowerOnScanner();

        void PowerOffScanner();
    }
}
