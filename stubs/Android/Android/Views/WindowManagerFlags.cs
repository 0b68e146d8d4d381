// Stand-in for the Android host (Xamarin.Android): window flags.
using System;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        NotFocusable = 8
    }
}
