// Stand-in for the Android host (Xamarin.Android): android.widget.FrameLayout.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// Gravity starts at 0 here, while Android's FrameLayout.LayoutParams starts at -1,
            /// unspecified.
            /// </summary>
            public GravityFlags Gravity { get; set; }
        }
    }
}
