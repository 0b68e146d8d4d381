// Stand-in for the Android host (Xamarin.Android): java.io.FileInputStream.
namespace Java.IO
{
    public class FileInputStream : Java.Lang.Object
    {
        public FileInputStream(File file)
        {
            // A missing file throws System.IO.FileNotFoundException here, not
            // Java.IO.FileNotFoundException as on Android.
            Channel = new Java.Nio.Channels.FileChannel(System.IO.File.OpenRead(file.Path));
        }

        public Java.Nio.Channels.FileChannel Channel { get; }
    }
}
