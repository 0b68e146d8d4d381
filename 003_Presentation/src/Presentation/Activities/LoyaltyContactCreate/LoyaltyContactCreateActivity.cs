/*
 * Opens the loyalty member form as its only content and closes when the up arrow is pressed.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.LoyaltyContactCreate
{
    // Hosts the form that creates a loyalty member.
    [Activity(Label = "@string/LoyaltyContactCreateTitle",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LoyaltyContactCreateActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Only on first creation; after recreation the fragment manager restores the fragment,
            // and replacing again would build a second one.
            if (bundle == null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, LoyaltyContactCreateFragment.NewInstance());
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                // Returning true here keeps the Home press from reaching the base handler.
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
