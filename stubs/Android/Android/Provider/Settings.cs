// Stand-in for the Android host (Xamarin.Android): android.provider.Settings.
using Android.App;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// Names other than AndroidId give null here, while Android looks them up.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? Device.AndroidId : null;
            }
        }
    }
}
