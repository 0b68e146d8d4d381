// Stand-in for the Android host (Xamarin.Android): android.os.Build; the device reports Android 8.1 (API 27).
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.OMr1; }
            }
        }
    }
}
