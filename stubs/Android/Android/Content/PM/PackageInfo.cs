// Stand-in for the Android host (Xamarin.Android): android.content.pm.PackageInfo.
namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo()
        {
        }

        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }
}
