// Stand-in for the HockeyApp SDK (HockeyApp.Android.Metrics): user metrics. It records the registration; no
// metrics are sent.
namespace HockeyApp.Android.Metrics
{
    public static class MetricsManager
    {
        internal static global::Android.App.Application RegisteredApplication { get; private set; }

        public static void Register(global::Android.App.Application application)
        {
            RegisteredApplication = application;
        }
    }
}
