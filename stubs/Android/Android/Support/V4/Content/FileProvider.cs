// Stand-in for the Android host (Xamarin.Android): android.support.v4.content.FileProvider, as the app's manifest
// declares it with Resources/xml/file_paths.xml: it shares files of the app's cache folder as content:// URIs.
using Android.Content;

namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string relative = System.IO.Path.GetRelativePath(context.CacheDir.Path, file.Path);
            if (relative.StartsWith("..") || System.IO.Path.IsPathRooted(relative))
            {
                throw new System.ArgumentException("Failed to find configured root that contains " + file.Path);
            }
            return Android.Net.Uri.Parse("content://" + authority + "/cache/" + relative.Replace('\\', '/'));
        }
    }
}
