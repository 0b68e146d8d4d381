// Stand-in for the Android host (Xamarin.Android): android.util.DisplayMetrics.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
    }
}
