using Android.App;
using Android.Content;
using Android.Views;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hints;
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.Services.Pos.Hints;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Utils;

namespace Presentation.Models
{
    // Hints on how to use a screen, each shown to a staff a set number of times.
    public class HintModel : BaseModel
    {
        private readonly HintService hintService = new HintService(new HintRepository());

        public HintModel(Context context, IRefreshListener refreshListener = null) : base(context, refreshListener, true)
        {
        }

        private string StaffId
        {
            get { return AppData.TerminalGetCurrent(Context).Staff.Id; }
        }

        public void ClearHints()
        {
            hintService.ClearHints(StaffId);
        }

        public void ResetHints()
        {
            hintService.ResetHints(StaffId);
        }

        // Shows the hint about the anchor view unless the staff has seen it enough; true when it was shown.
        public bool ShowHint(Activity activity, Hint.HintTypes hintType, View anchor, int titleId, int messageId, bool showAlways)
        {
            var hint = hintService.GetHint(StaffId, hintType);
            if (hint.ShowCountLeft <= 0 && !showAlways)
            {
                return false;
            }
            new AsyncDialog(activity).SetTitle(titleId).SetMessage(messageId).SetPositiveButton(Resource.String.ok).Show();
            hintService.SaveHint(hint);
            return true;
        }
    }
}
