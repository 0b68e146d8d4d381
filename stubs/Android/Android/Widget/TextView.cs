// Stand-in for the Android host (Xamarin.Android): android.widget.TextView, keeping its text and calling its
// text watchers and editor-action listener.
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        private readonly List<ITextWatcher> textWatchers = new List<ITextWatcher>();
        private IOnEditorActionListener editorActionListener;
        private string text = "";

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
            // Only the text attribute is read here, and defStyle is ignored; Android applies the
            // style and all text attributes.
            text = Device.Resources.ResolveText(attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, "text")) ?? "";
        }

        public string Text
        {
            get { return text; }
            set
            {
                string before = text;
                string after = value ?? "";
                foreach (ITextWatcher watcher in textWatchers.ToArray())
                {
                    watcher.BeforeTextChanged(new Java.Lang.String(before), 0, before.Length, after.Length);
                }
                text = after;
                foreach (ITextWatcher watcher in textWatchers.ToArray())
                {
                    watcher.OnTextChanged(new Java.Lang.String(after), 0, before.Length, after.Length);
                }
                foreach (ITextWatcher watcher in textWatchers.ToArray())
                {
                    watcher.AfterTextChanged(new Editable(after));
                }
            }
        }

        public GravityFlags Gravity { get; set; }

        internal int TextColor { get; private set; }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            textWatchers.Add(watcher);
        }

        public void RemoveTextChangedListener(ITextWatcher watcher)
        {
            textWatchers.Remove(watcher);
        }

        public void SetOnEditorActionListener(IOnEditorActionListener l)
        {
            editorActionListener = l;
        }

        // The keyboard's action key: the listener may handle the action.
        internal bool OnEditorAction(ImeAction actionCode)
        {
            return editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, null);
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            if (Device.Resources.IdName(Id) != null || text.Length > 0)
            {
                DescribeLine(sb, indent, Quote(text));
            }
        }

        internal static string Quote(string value)
        {
            return "\"" + value.Replace("\n", "\\n") + "\"";
        }

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }
    }
}
