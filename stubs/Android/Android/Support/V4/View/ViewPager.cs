// Stand-in for the Android host (Xamarin.Android): android.support.v4.view.ViewPager. It shows the current page,
// which it asks its adapter for when the adapter is set.
using System.Linq;
using System.Text;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PagerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                // A TabLayout inside the pager (a decor view) sets itself up with it, as on Android
                foreach (Design.Widget.TabLayout tabs in children.OfType<Design.Widget.TabLayout>())
                {
                    tabs.SetupWithViewPager(this);
                }
                if (value != null && value.Count > 0)
                {
                    ShowPage(0);
                }
            }
        }

        internal int CurrentItem { get; private set; }

        /// <summary>
        /// Kept as given; Android raises values below 1 to 1.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        internal IPageTransformer PageTransformer { get; private set; }

        internal void ShowPage(int position)
        {
            CurrentItem = position;
            adapter.InstantiateItem(this, position);
        }

        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer)
        {
            // The drawing-order flag is ignored and the transformer is only stored, never applied;
            // Android calls it for each page while scrolling.
            PageTransformer = transformer;
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            string detail = null;
            if (adapter != null && adapter.Count > 0)
            {
                detail = "page " + (CurrentItem + 1) + "/" + adapter.Count;
                Java.Lang.ICharSequence title = adapter.GetPageTitleFormatted(CurrentItem);
                if (title != null)
                {
                    detail += " " + global::Android.Widget.TextView.Quote(title.ToString());
                }
            }
            DescribeLine(sb, indent, detail);
            DescribeChildren(sb, indent + "  ");
        }

        public interface IPageTransformer
        {
            void TransformPage(global::Android.Views.View page, float position);
        }
    }
}
