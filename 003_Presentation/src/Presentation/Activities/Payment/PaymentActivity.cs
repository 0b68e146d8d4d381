/*
 * Shows the payment screen. On first creation it places a PaymentFragment in the content area and
 * passes it the launching intent's extras as its arguments. While the screen is in the foreground
 * it flags the app to stay open.
 */
using Android.App;
using Android.Views;
using Presentation.Activities.Base;
using Android.Support.V7.App;
using Android.Support.V4.App;

namespace Presentation.Activities.Payment
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class PaymentActivity : PosActivity
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // Auto logoff is turned off for this screen before the base setup runs.
            AllowAutoLogoff = false;

            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A null bundle means first creation. On recreation the fragment manager restores the
            // fragment itself, so adding it again would stack a duplicate.
            if (bundle == null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, new PaymentFragment { Arguments = Intent.Extras });
                transaction.Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // KeepAppOpen is true only between resume and pause. It is cleared before the base
            // pause runs.
            KeepAppOpen = true;
        }

        protected override void OnPause()
        {
            KeepAppOpen = false;
            base.OnPause();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            if (itemId == Android.Resource.Id.Home)
            {
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
