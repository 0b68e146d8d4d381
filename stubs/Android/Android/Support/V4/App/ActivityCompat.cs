// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.ActivityCompat; every permission is granted.
using System.Linq;
using Android.App;
using Android.Content.PM;

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Device.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
        }

        /// <summary>
        /// Always false here, while Android can return true after a denial.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return false;
        }
    }
}
