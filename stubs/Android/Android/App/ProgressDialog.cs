// Stand-in for the Android host (Xamarin.Android): android.app.ProgressDialog, a message shown while work runs.
using Android.Content;

namespace Android.App
{
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }
    }
}
