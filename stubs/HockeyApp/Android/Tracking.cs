// Stand-in for the HockeyApp SDK (HockeyApp.Android): usage tracking. It adds up the time activities are in use,
// here only; nothing is sent.
using System;
using System.Collections.Generic;

namespace HockeyApp.Android
{
    public static class Tracking
    {
        private static readonly Dictionary<global::Android.App.Activity, DateTime> Started = new Dictionary<global::Android.App.Activity, DateTime>();

        internal static TimeSpan UsageTime { get; private set; }

        public static void StartUsage(global::Android.App.Activity activity)
        {
            Started[activity] = DateTime.UtcNow;
        }

        public static void StopUsage(global::Android.App.Activity activity)
        {
            if (Started.Remove(activity, out DateTime start))
            {
                UsageTime += DateTime.UtcNow - start;
            }
        }
    }
}
