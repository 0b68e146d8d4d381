// Stand-in for the Android host (Xamarin.Android): android.net.NetworkInfo, the host's network (connected).
namespace Android.Net
{
    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected
        {
            get { return true; }
        }
    }
}
