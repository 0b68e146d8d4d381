// Stand-in for the Android host (Xamarin.Android): android.content.pm.PackageManager. Only the app itself is installed.
using System;
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            return packageName == Device.PackageName ? new Intent().SetClass(null, Device.LauncherType) : null;
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Device.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }
            return new PackageInfo { VersionName = "1.0", VersionCode = 1 };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
