// Stand-in for the Android host (Xamarin.Android): android.os.IBinder (a window token here).
namespace Android.OS
{
    public interface IBinder
    {
    }
}
