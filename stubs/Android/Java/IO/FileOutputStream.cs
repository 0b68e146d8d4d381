// Stand-in for the Android host (Xamarin.Android): java.io.FileOutputStream.
namespace Java.IO
{
    public class FileOutputStream : Java.Lang.Object
    {
        public FileOutputStream(File file)
        {
            // Failures throw System.IO exceptions here, not Java.IO ones as on Android.
            Channel = new Java.Nio.Channels.FileChannel(System.IO.File.Create(file.Path));
        }

        public Java.Nio.Channels.FileChannel Channel { get; }
    }
}
