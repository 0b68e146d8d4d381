// Stand-in for the Android host (Xamarin.Android): Android API levels.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        OMr1 = 27
    }
}
