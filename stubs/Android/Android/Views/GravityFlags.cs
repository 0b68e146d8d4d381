// Stand-in for the Android host (Xamarin.Android): android.view.Gravity flags.
using System;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Top = 48,
        Center = 17
    }
}
