// Stand-in for the Android host (Xamarin.Android): android.app.AlertDialog and its Builder.
using Android.Content;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetMessage(string message)
        {
            this.message = message;
        }

        public class Builder : Android.App.AlertDialogBuilder<Builder, AlertDialog>
        {
            /// <summary>
            /// Creates the dialog here, while Android's Builder creates it in Create.
            /// </summary>
            public Builder(Context context) : base(new AlertDialog(context))
            {
            }
        }
    }
}
