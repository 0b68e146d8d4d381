// Stand-in for the Android host (Xamarin.Android): android.graphics.Bitmap, a decoded image.
namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap()
        {
        }
    }
}
