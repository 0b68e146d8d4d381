// Stand-in for the Android host (Xamarin.Android): intent flags for starting activities.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x00000001,
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        ClearTop = 0x04000000
    }
}
