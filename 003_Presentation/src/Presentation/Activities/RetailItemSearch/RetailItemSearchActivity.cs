/*
 * Hosts the retail item search screen as a PosActivity with barcode scanning on, placing a
 * RetailItemSearchFragment in item search mode and handing it the launching intent's extras as
 * arguments.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using Presentation.Activities.Base;

namespace Presentation.Activities.RetailItemSearch
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class RetailItemSearchActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            HasBarcodeScanner = true;

            base.OnCreate(bundle);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Added only on first creation; after recreation the fragment manager restores the
            // existing fragment.
            if (bundle == null)
            {
                var retailItemSearchFragment = RetailItemSearchFragment.NewInstance(true, RetailItemSearchFragment.RetailItemSearchMode.ItemSearch);
                retailItemSearchFragment.Arguments = Intent.Extras;

                var ft = SupportFragmentManager.BeginTransaction();
                ft.Replace(ContentId, retailItemSearchFragment);
                ft.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The Up arrow closes this screen; the base handler still runs afterwards.
                case Android.Resource.Id.Home:
                    Finish();
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
