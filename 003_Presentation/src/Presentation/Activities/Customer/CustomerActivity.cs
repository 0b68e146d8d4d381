/*
 * Hosts the customer detail fragment in the PosActivity content area and makes the action bar up
 * arrow behave like the back button.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;
using Presentation.Activities.Customer;

namespace Presentation.Activities.Customer
{
    [Activity(Label = "@string/CustomerTitle",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class CustomerActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A non-null bundle means recreation, where the fragment manager restores the
            // fragment, so adding it again is skipped.
            if (bundle == null)
            {
                var ft = SupportFragmentManager.BeginTransaction();
                ft.Replace(ContentId, CustomerFragment.NewInstance());
                ft.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    {
                        // Returning true marks the up press as handled so the base handler does
                        // not act on it too.
                        OnBackPressed();
                        return true;
                    }
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
