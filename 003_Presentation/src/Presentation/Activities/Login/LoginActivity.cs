/*
 * Starts the login flow. It registers crash reporting and usage metrics and raises their logging
 * to verbose. On first creation it places a LoginFragment in the content area and passes the
 * launching intent's extras on as the fragment's arguments.
 */
using Android.Content.PM;
using Android.Support.V4.App;
using Android.OS;
using Presentation.Activities.Base;
using HockeyApp.Android;
using HockeyApp.Android.Metrics;
using HockeyApp.Android.Utils;

namespace Presentation.Activities.Login
{
    [Android.App.Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LoginActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            CrashManager.Register(this);
            MetricsManager.Register(Application);

            //To see logger entries in Debug/Verbose mode in Logcat for development
            HockeyLog.LogLevel = (int)Android.Util.LogPriority.Verbose;

            // A saved bundle means the activity is being recreated, and the fragment manager
            // restores the fragment itself. Replacing it again would throw away that restored
            // state.
            if (bundle == null)
            {
                var fragment = LoginFragment.NewInstance();
                fragment.Arguments = Intent.Extras;

                var trans = SupportFragmentManager.BeginTransaction();
                trans.Replace(ContentId, fragment);
                trans.Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
