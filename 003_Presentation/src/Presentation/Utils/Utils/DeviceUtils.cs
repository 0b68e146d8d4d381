using Android.Content;
using Android.Provider;

namespace Presentation.Utils.Utils
{
    public static class DeviceUtils
    {
        public static string GetDeviceId(ContentResolver contentResolver)
        {
            return Settings.Secure.GetString(contentResolver, Settings.Secure.AndroidId);
        }

        // The id of this device as a terminal of the store: what the licence is given to.
        public static string GetUniqueId(ContentResolver contentResolver, string terminalId)
        {
            return GetDeviceId(contentResolver) + "-" + terminalId;
        }
    }
}
