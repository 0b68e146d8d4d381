// Stand-in for the Android host (Xamarin.Android): android.view.Display, the device's screen.
using Android.Util;

namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 800;
        }
    }
}
