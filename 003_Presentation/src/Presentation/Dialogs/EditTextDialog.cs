using Android.Content;
using Android.Widget;
using MelriVik.Omni.GUIExtensions.Android.Dialog;

namespace Presentation.Dialogs
{
    // An AsyncDialog that asks for a line of text.
    public class EditTextDialog : AsyncDialog
    {
        public EditTextDialog(Context context) : base(context)
        {
            EditText = new EditText(context) { Id = Resource.Id.EditTextDialogEditText };
            Builder.SetView(EditText);
        }

        public EditText EditText { get; }
    }
}
