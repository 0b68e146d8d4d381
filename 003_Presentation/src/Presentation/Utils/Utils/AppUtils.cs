/*
 * Asks the package manager for a package's info and treats NameNotFoundException as not installed.
 * Any other exception reaches the caller.
 */
using Android.Content;
using Android.Content.PM;

namespace Presentation.Utils.Utils
{
    public static class AppUtils
    {
        public static bool IsPackageInstalled(string packageName, Context context)
        {
            try
            {
                context.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }
    }
}
