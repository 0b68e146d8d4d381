// Stand-in for the Android host (Xamarin.Android): android.support.v4.view.ViewCompat.
namespace Android.Support.V4.View
{
    public static class ViewCompat
    {
        public static void SetElevation(global::Android.Views.View view, float elevation)
        {
            view.Elevation = elevation;
        }
    }
}
