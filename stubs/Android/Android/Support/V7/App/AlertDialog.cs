// Stand-in for the Android host (Xamarin.Android): android.support.v7.app.AlertDialog and its Builder.
using Android.Content;

namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Android.App.AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(new AlertDialog(context))
            {
            }
        }
    }
}
