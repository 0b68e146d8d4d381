// Stand-in for the Android host (Xamarin.Android): android.support.v4.graphics.drawable.DrawableCompat.
namespace Android.Support.V4.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static global::Android.Graphics.Drawables.Drawable Wrap(global::Android.Graphics.Drawables.Drawable drawable)
        {
            return drawable;
        }

        public static void SetTint(global::Android.Graphics.Drawables.Drawable drawable, int tint)
        {
            drawable.Tint = tint;
        }
    }
}
