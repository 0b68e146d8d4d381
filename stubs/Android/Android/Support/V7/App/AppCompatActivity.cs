// Stand-in for the Android host (Xamarin.Android): android.support.v7.app.AppCompatActivity. A theme whose name says
// NoActionBar gives no action bar, as on a device.
using System.Reflection;
using Android.App;
using Android.Support.V4.App;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : FragmentActivity
    {
        private ActionBar supportActionBar;

        public ActionBar SupportActionBar
        {
            get
            {
                if (supportActionBar == null && GetType().GetCustomAttribute<ActivityAttribute>()?.Theme?.Contains("NoActionBar") != true)
                {
                    supportActionBar = new ActionBar();
                }
                return supportActionBar;
            }
        }
    }
}
