// Stand-in for the Android host (Xamarin.Android): window types.
namespace Android.Views
{
    public enum WindowManagerTypes
    {
        ApplicationPanel = 1000
    }
}
