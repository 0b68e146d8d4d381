// Stand-in for the Android host (Xamarin.Android): view visibility.
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }
}
