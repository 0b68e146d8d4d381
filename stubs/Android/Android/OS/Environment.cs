// Stand-in for the Android host (Xamarin.Android): android.os.Environment; external storage is a folder in the data folder.
using Android.App;

namespace Android.OS
{
    public static class Environment
    {
        public static string MediaMounted
        {
            get { return "mounted"; }
        }

        public static string ExternalStorageState
        {
            get { return MediaMounted; }
        }

        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = System.IO.Path.Combine(Device.DataFolder, "sdcard");
                System.IO.Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }
    }
}
