// Stand-in for the Android host (Xamarin.Android): android.support.v7.widget.SearchView. The device types a query
// into it (SetQuery), which calls the query-text listener.
using System.Text;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class SearchView : ViewGroup
    {
        private IOnQueryTextListener queryTextListener;
        private string query = "";

        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal IOnCloseListener CloseListener { get; private set; }

        internal bool IconifiedByDefault { get; private set; } = true;

        /// <summary>
        /// Only stored here; Android also shows or hides the collapsed icon form.
        /// </summary>
        public void SetIconifiedByDefault(bool iconified)
        {
            IconifiedByDefault = iconified;
        }

        public void SetOnQueryTextListener(IOnQueryTextListener listener)
        {
            queryTextListener = listener;
        }

        public void SetOnCloseListener(IOnCloseListener listener)
        {
            CloseListener = listener;
        }

        public void SetOnSearchClickListener(IOnClickListener listener)
        {
            SetOnClickListener(listener);
        }

        // The device types a query; a final newline is the keyboard's search key, which submits it.
        internal override bool EnterText(string text)
        {
            bool submit = text.EndsWith("\n");
            query = submit ? text.Substring(0, text.Length - 1) : text;
            queryTextListener?.OnQueryTextChange(query);
            if (submit)
            {
                // The listener's return value is ignored here; on Android, false lets the
                // SearchView run its own search action.
                queryTextListener?.OnQueryTextSubmit(query);
            }
            return true;
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            DescribeLine(sb, indent, TextView.Quote(query));
        }

        public interface IOnQueryTextListener
        {
            bool OnQueryTextChange(string newText);

            bool OnQueryTextSubmit(string query);
        }

        public interface IOnCloseListener
        {
            bool OnClose();
        }
    }
}
