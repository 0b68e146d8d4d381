// Stand-in for the Android host (Xamarin.Android): WindowManager.LayoutParams.
using Android.Graphics;

namespace Android.Views
{
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        /// <summary>
        /// Type, flags and format are dropped, unlike Android.
        /// </summary>
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
        {
        }

        public GravityFlags Gravity { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int WindowAnimations { get; set; }
    }
}
