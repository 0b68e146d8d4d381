// Stand-in for the HockeyApp SDK (HockeyApp.Android.Utils): the SDK's own log level.
namespace HockeyApp.Android.Utils
{
    public static class HockeyLog
    {
        public static int LogLevel { get; set; }
    }
}
