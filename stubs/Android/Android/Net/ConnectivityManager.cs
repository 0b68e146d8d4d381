// Stand-in for the Android host (Xamarin.Android): android.net.ConnectivityManager; the host is online.
namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }
}
