// Stand-in for the Android host (Xamarin.Android): permission check results.
namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
