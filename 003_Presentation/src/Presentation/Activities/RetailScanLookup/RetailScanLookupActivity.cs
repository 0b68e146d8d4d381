/*
 * A stand-alone lookup screen, reached without a sale, with two tabs: an item lookup search and a
 * loyalty contact search. Both are hosted in a ViewPager on the activity's own fragment manager,
 * and a TabLayout is tied to the pager. The barcode scanner is turned on for the screen, and Home
 * closes it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Presentation.Activities.Base;
using Presentation.Activities.LoyaltyContact;
using Presentation.Activities.RetailItemSearch;
using Presentation.Adapters;

namespace Presentation.Activities.RetailScanLookup
{
    // Looks up an item or a loyalty contact, by search or scan, without a sale.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class RetailScanLookupActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // This is set before base.OnCreate, so the flag is already in place while the base
            // activity starts up.
            HasBarcodeScanner = true;
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Title = GetString(Resource.String.RetailScanLookupTitle);

            var pager = FindViewById<ViewPager>(Resource.Id.RetailScanLookupScreenPager);
            // The titles array and the fragments array are parallel: the first title names the
            // item lookup page and the second the contact search.
            pager.Adapter = new TabPagerAdapter(SupportFragmentManager,
                new[] { GetString(Resource.String.RetailScanLookupItemLookup), GetString(Resource.String.RetailScanLookupFindLoyaltyContact) },
                new Fragment[]
                {
                    RetailItemSearchFragment.NewInstance(true, RetailItemSearchFragment.RetailItemSearchMode.ItemLookup),
                    new LoyaltyContactSearchFragment()
                });
            FindViewById<TabLayout>(Resource.Id.RetailScanLookupScreenTabLayout).SetupWithViewPager(pager);
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.RetailScanLookupScreen);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home finishes the activity, and the item is still passed on to the base handler,
            // whose answer is returned.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
