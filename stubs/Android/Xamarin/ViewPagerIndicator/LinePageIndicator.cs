// Stand-in for the Xamarin.ViewPagerIndicator library: a line per page of a ViewPager.
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Xamarin.ViewPagerIndicator
{
    public class LinePageIndicator : View
    {
        public LinePageIndicator(Context context) : base(context)
        {
        }

        public LinePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal ViewPager ViewPager { get; private set; }

        public void SetViewPager(ViewPager view)
        {
            ViewPager = view;
        }
    }
}
