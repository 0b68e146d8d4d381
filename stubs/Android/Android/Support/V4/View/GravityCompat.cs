// Stand-in for the Android host (Xamarin.Android): android.support.v4.view.GravityCompat.
namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}
