// Stand-in for the Android host (Xamarin.Android): android.graphics.PixelFormat values.
namespace Android.Graphics
{
    public enum Format
    {
        Translucent = -3
    }
}
