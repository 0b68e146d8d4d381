// Stand-in for the Android host (Xamarin.Android): android.graphics.Rect.
namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Top;
        public int Bottom;
    }
}
