// Stand-in for the Android host (Xamarin.Android): android.support.design.widget.TabLayout.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public class TabLayout : FrameLayout
    {
        public const int ModeScrollable = 0;
        public const int GravityCenter = 1;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        public void SetTabTextColors(int normalColor, int selectedColor)
        {
        }
    }
}
