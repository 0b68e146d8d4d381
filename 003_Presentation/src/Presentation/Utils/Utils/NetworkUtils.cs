/*
 * Reports whether there is an active network that is connected. With no active network,
 * ActiveNetworkInfo is null, which counts as offline.
 */
using Android.Content;
using Android.Net;

namespace Presentation.Utils.Utils
{
    public static class NetworkUtils
    {
        public static bool NetworkIsOnline(Context context)
        {
            var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            var networkInfo = connectivityManager.ActiveNetworkInfo;
            return networkInfo != null && networkInfo.IsConnected;
        }
    }
}
