/*
 * Shows a small screen of extra retail functions. Of the buttons wired to the fragment's click
 * handler, only the return-sale button does any work. It opens the camera barcode scanner and,
 * when a code is read, starts RetailPosReturnActivity with the scanned text as the TransactionId
 * extra. The country, server and hardware buttons have empty cases.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Presentation.Activities.Base;
using Presentation.Utils.Utils;
using ZXing.Mobile;

namespace Presentation.Activities.RetailHomeFunctions
{
    [Activity(Label = "RetailHomeFunctionsActivity")]
    public class RetailHomeFunctionsActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A null bundle means first creation. After recreation the fragment manager restores
            // the fragment.
            if (bundle == null)
            {
                //fragment adding
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, new RetailHomeFunctionsFragment());
                transaction.Commit();
            }

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            if (itemId == Android.Resource.Id.Home)
            {
                // The up button closes the screen, and the base handler still runs.
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

    }

    public class RetailHomeFunctionsFragment : PosFragment, View.IOnClickListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_retail_home_functions, null);
            view.FindViewById(Resource.Id.btnReturnSale).SetOnClickListener(this);
            view.FindViewById(Resource.Id.btnCountry).SetOnClickListener(this);
            view.FindViewById(Resource.Id.btnChangeServer).SetOnClickListener(this);
            view.FindViewById(Resource.Id.boutonShareApp).SetOnClickListener(this);
            view.FindViewById(Resource.Id.btnHardwareManager).SetOnClickListener(this);
            return view;
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.btnReturnSale:
                    ReturnByReceipt();
                    break;
                case Resource.Id.btnCountry:
                    break;
                case Resource.Id.btnChangeServer:
                    break;
                case Resource.Id.btnHardwareManager:
                    break;
            }
        }

        private async void ReturnByReceipt()
        {
            var scanOptions = new MobileBarcodeScanningOptions();
            // Limits the scan to the formats returned by the shared camera scanner utility.
            scanOptions.PossibleFormats = Utils.Utils.CameraBarcodeScannerUtils.GetSupportedBarcodeFormats();

            // The scanner library is initialized with the Application before a scanner is created.
            MobileBarcodeScanner.Initialize(Activity.Application);

            var scanner = new MobileBarcodeScanner();
            var scanResult = await scanner.Scan(scanOptions);
            // A cancelled scan gives a null result or empty text, and in both cases nothing is
            // opened.
            if (!string.IsNullOrEmpty(scanResult != null ? scanResult.Text : null))
            {
                var returnTransaction = new Intent();
                returnTransaction.SetClass(Activity, typeof(RetailPosReturn.RetailPosReturnActivity));
                // The scanned text is passed unchanged as the id of the transaction to return.
                returnTransaction.PutExtra("TransactionId", scanResult.Text);
                StartActivity(returnTransaction);
            }
        }
    }
}
