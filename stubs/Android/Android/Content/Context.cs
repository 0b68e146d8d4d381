// Stand-in for the Android host (Xamarin.Android): android.content.Context, backed by the host in Android.App.Device.
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";

        public Resources Resources
        {
            get { return Device.Resources; }
        }

        public string PackageName
        {
            get { return Device.PackageName; }
        }

        public PackageManager PackageManager
        {
            get { return Device.PackageManager; }
        }

        public ContentResolver ContentResolver
        {
            get { return Device.ContentResolver; }
        }

        // The app's private cache folder: a folder in the data folder.
        public Java.IO.File CacheDir
        {
            get
            {
                string path = System.IO.Path.Combine(Device.DataFolder, "cache");
                System.IO.Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual void StartActivity(Intent intent)
        {
            Device.StartActivity(this, intent, -1);
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ActivityService:
                    return new ActivityManager();
                case ConnectivityService:
                    return new Net.ConnectivityManager();
                // Any service other than these two gives null in this stub, while Android also
                // returns its other system services.
                default:
                    return null;
            }
        }

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Device.RegisterReceiver(receiver, filter);
            // Always null in this stub, while Android returns the last sticky broadcast that
            // matches the filter.
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Device.UnregisterReceiver(receiver);
        }

        public void SendBroadcast(Intent intent)
        {
            Device.SendBroadcast(intent);
        }

        public TypedArray ObtainStyledAttributes(int[] attrs)
        {
            return new TypedArray(attrs);
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return Device.GetSharedPreferences(name);
        }
    }
}
