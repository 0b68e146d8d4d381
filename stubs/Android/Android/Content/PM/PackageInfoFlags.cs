// Stand-in for the Android host (Xamarin.Android): flags of PackageManager.GetPackageInfo.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }
}
