/*
 * Hosts the retail item stock fragment as a full-screen page with an up arrow. The launching
 * intent's extras become the fragment's arguments, and pressing up closes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.RetailItemStock
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class RetailItemStockActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // This runs only on a fresh start. After recreation the fragment manager restores the
            // fragment itself, and adding another here would stack a duplicate.
            if (bundle == null)
            {
                var retailItemStoreStockFragment = RetailItemStockFragment.NewInstance();
                retailItemStoreStockFragment.Arguments = Intent.Extras;

                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, retailItemStoreStockFragment);
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Finishing does not stop the call from falling through to the base handler's
                    // return value.
                    Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
