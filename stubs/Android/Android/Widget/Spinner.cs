// Stand-in for the Android host (Xamarin.Android): android.widget.Spinner, keeping its selection and telling its
// listener when the selection changes.
using System.Text;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class Spinner : AdapterView
    {
        private ISpinnerAdapter adapter;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                // Set silently here, unlike Android, which calls OnItemSelected for the initial
                // selection at the next layout.
                SelectedItemPosition = value != null && value.Count > 0 ? 0 : -1;
            }
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public void SetSelection(int position)
        {
            if (position == SelectedItemPosition || adapter == null || position < 0 || position >= adapter.Count)
            {
                return;
            }
            SelectedItemPosition = position;
            OnItemSelectedListener?.OnItemSelected(this, adapter.GetView(position, null, this), position, position);
        }

        public void SetSelection(int position, bool animate)
        {
            SetSelection(position);
        }

        internal override bool ClickRow(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count)
            {
                return false;
            }
            SetSelection(position);
            return true;
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            DescribeLine(sb, indent, SelectedItemPosition < 0 ? null : TextView.Quote(RowText(SelectedItemPosition)));
            for (int i = 0; adapter != null && i < adapter.Count; i++)
            {
                sb.Append(indent).Append("  [").Append(i).Append("] ").Append(TextView.Quote(RowText(i)))
                    .AppendLine(i == SelectedItemPosition ? " (selected)" : "");
            }
        }

        private string RowText(int position)
        {
            return (adapter.GetView(position, null, this) as TextView)?.Text ?? "";
        }
    }
}
