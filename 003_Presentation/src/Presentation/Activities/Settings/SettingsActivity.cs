/*
 * Hosts the settings screen: it adds the fragment once under a fixed tag and routes both the
 * action bar's up button and the back key through that fragment's GoBack when the fragment is a
 * SettingsFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.Settings
{
    /// <summary>
    /// Orientation and screen-size changes are handled without recreating the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SettingsActivity : PosActivity
    {
        private const string SettingsFragmentTag = "SettingsFragmentTag";

        protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate(bundle);           
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // When recreated from saved state, the fragment manager restores the fragment itself,
            // so adding it again would create a duplicate.
            if (bundle == null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, new SettingsFragment(), SettingsFragmentTag);
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            var fragment = SupportFragmentManager.FindFragmentByTag(SettingsFragmentTag);
            // Any other fragment under the tag, or none at all, finishes the activity directly.
            if (fragment is SettingsFragment)
            {
                (fragment as SettingsFragment).GoBack();
            }
            else
                Finish();
        }
    }
}
