// Stand-in for the Android host (Xamarin.Android): android.widget.EditText, a TextView the device types into.
using Android.Content;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        // The device types text, replacing what was there; a final newline is the keyboard's action key (Done).
        internal override bool EnterText(string text)
        {
            bool action = text.EndsWith("\n");
            Text = action ? text.Substring(0, text.Length - 1) : text;
            if (action)
            {
                OnEditorAction(ImeAction.Done);
            }
            return true;
        }
    }
}
