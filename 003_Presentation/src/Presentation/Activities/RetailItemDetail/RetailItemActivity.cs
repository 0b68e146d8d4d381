/*
 * Shows one item in a fragment that receives this activity's intent extras as its arguments, with
 * the barcode scanner turned on.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.RetailItemDetail
{
    // A sale line of the current transaction; scanned items are added to the sale.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class RetailItemActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate, so it is already true while the base class creates the
            // activity.
            HasBarcodeScanner = true;
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            if (bundle == null)
            {
                var retailItemFragment = RetailItemFragment.NewInstance(true);
                // The fragment reads what to show from the same extras this activity was started
                // with.
                retailItemFragment.Arguments = Intent.Extras;

                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, retailItemFragment);
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    // Unlike a return, break still passes Home on to the base handler after
                    // Finish.
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
