// Stand-in for the HockeyApp SDK (HockeyApp.Android): crash reporting. It records the registration; no crash
// reports are sent.
namespace HockeyApp.Android
{
    public static class CrashManager
    {
        internal static global::Android.Content.Context RegisteredContext { get; private set; }

        public static void Register(global::Android.Content.Context context)
        {
            RegisteredContext = context;
        }
    }
}
