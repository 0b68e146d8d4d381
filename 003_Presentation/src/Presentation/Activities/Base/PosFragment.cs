/*
 * Fragment base that, while resumed and with HasBarcodeScanner set, subscribes to AppData's
 * scanner events. It moves each scan onto the UI thread, sending QR codes to QrCodeScanned and all
 * other types to BarcodeScanned. Both hooks do nothing unless overridden. TabletBackgroundColor is
 * read by the hosting activity to tint its card when the fragment is attached.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using Presentation.Utils;

namespace Presentation.Activities.Base
{
    public class PosFragment : Fragment
    {
        public bool HasBarcodeScanner { get; set; }

        public virtual Color TabletBackgroundColor
        {
            // Needs Activity to be set, so it is valid only while the fragment is attached.
            get { return new Color(ContextCompat.GetColor(Activity, Resource.Color.pos_background)); }
        }

        public override void OnResume()
        {
            base.OnResume();
            if (HasBarcodeScanner)
            {
                AppData.SubscribeToScanner(HandleBarcodeScanned);
            }
        }

        public override void OnPause()
        {
            if (HasBarcodeScanner)
            {
                AppData.UnsubscribeToScanner(HandleBarcodeScanned);
            }
            base.OnPause();
        }

        public void HandleBarcodeScanned(string code, BarcodeType type)
        {
            // Scanner callbacks may arrive off the UI thread, so dispatch is posted to it before
            // any view is touched.
            Activity.RunOnUiThread(() =>
            {
                switch (type)
                {
                    case BarcodeType.QrCode:
                        QrCodeScanned(code);
                        break;
                    default:
                        BarcodeScanned(code, type);
                        break;
                }
            });
        }

        protected virtual void BarcodeScanned(string code, BarcodeType type){}

        protected virtual void QrCodeScanned(string qrCode){}
    }
}
