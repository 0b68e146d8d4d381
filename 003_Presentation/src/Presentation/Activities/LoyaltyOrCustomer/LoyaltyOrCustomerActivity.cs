/*
 * Android screen that hosts LoyaltyOrCustomerFragment, passing the intent's extras on as its
 * arguments, and closes on the up arrow.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.LoyaltyOrCustomer
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LoyaltyOrCustomerActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A null bundle means a first start. On recreation the fragment manager restores the
            // fragment itself, which a Replace here would discard.
            if (bundle == null)
            {
                var loyaltyOrCustomerFragment = LoyaltyOrCustomerFragment.NewInstance();
                loyaltyOrCustomerFragment.Arguments = Intent.Extras;

                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, loyaltyOrCustomerFragment);
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow closes this screen, and the base handler still runs afterwards.
                case Android.Resource.Id.Home:
                    Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
