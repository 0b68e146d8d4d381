/*
 * Shows the cash-back fragment in the PosActivity content area with an up arrow in the action bar;
 * pressing the arrow reports Result.Ok to the caller and finishes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.CashBack
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class CashBackActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Only on first creation; when the activity is recreated from a saved bundle the
            // fragment manager restores the fragment itself.
            if (bundle == null)
            {
                var ft = SupportFragmentManager.BeginTransaction();
                ft.Replace(ContentId, CashBackFragment.NewInstance());
                ft.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    {
                        // The result is set before Finish so the caller receives it; the call then
                        // still falls through to the base handler.
                        SetResult(Result.Ok);
                        Finish();
                        break;
                    }
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
