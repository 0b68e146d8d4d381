// Stand-in for the Android host (Xamarin.Android): android.graphics.drawable.Drawable.
namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal int? Tint { get; set; }
    }
}
