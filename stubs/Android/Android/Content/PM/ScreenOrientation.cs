// Stand-in for the Android host (Xamarin.Android): requested screen orientations.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
