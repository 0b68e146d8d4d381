// Stand-in for the Android host (Xamarin.Android): flags of ActivityManager.MoveTaskToFront.
using System;

namespace Android.App
{
    [Flags]
    public enum MoveTaskFlags
    {
        WithHome = 1
    }
}
