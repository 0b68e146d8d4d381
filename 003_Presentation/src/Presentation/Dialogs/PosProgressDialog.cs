using Android.App;
using Android.Content;

namespace Presentation.Dialogs
{
    // A progress dialog the user cannot cancel; it tells whether it has been dismissed, for work that polls it.
    public class PosProgressDialog : ProgressDialog
    {
        public PosProgressDialog(Context context) : base(context)
        {
            SetCancelable(false);
        }

        public bool IsDismissed { get; private set; }

        public override void Dismiss()
        {
            IsDismissed = true;
            base.Dismiss();
        }
    }
}
