// Stand-in for the Android host (Xamarin.Android): android.support.design.widget.TabLayout. Set up with a pager, it
// shows one tab per page, titled by the pager's adapter; choosing a tab (picking row N) shows that page.
using System.Text;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public class TabLayout : FrameLayout
    {
        public const int ModeScrollable = 0;
        public const int GravityCenter = 1;

        private ViewPager viewPager;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        /// <summary>
        /// An empty body: the colours are dropped, unlike Android, which applies them to the tab
        /// text.
        /// </summary>
        public void SetTabTextColors(int normalColor, int selectedColor)
        {
        }

        public void SetupWithViewPager(ViewPager viewPager)
        {
            this.viewPager = viewPager;
        }

        private int TabCount
        {
            get { return viewPager?.Adapter?.Count ?? 0; }
        }

        internal override bool ClickRow(int position)
        {
            if (position < 0 || position >= TabCount)
            {
                return false;
            }
            viewPager.ShowPage(position);
            return true;
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            DescribeLine(sb, indent, TabCount == 0 ? null : "(" + TabCount + " tabs)");
            for (int i = 0; i < TabCount; i++)
            {
                sb.Append(indent).Append("  [").Append(i).Append("] ")
                    .Append(TextView.Quote(viewPager.Adapter.GetPageTitleFormatted(i)?.ToString() ?? ""))
                    .AppendLine(i == viewPager.CurrentItem ? " (selected)" : "");
            }
            DescribeChildren(sb, indent + "  ");
        }
    }
}
