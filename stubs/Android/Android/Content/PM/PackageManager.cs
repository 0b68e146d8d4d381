// Stand-in for the Android host (Xamarin.Android): android.content.pm.PackageManager. Installed are the app itself
// and Device.InstalledPackages; another app's launch intent names no activity here (that app is not run).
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
            if (packageName == Device.PackageName)
            {
                return new Intent().SetClass(null, Device.LauncherType);
            }
            return Device.InstalledPackages.Contains(packageName) ? new Intent("android.intent.action.MAIN") : null;
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Device.PackageName && !Device.InstalledPackages.Contains(packageName))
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
