// Stand-in for the Android host (Xamarin.Android): android.content.ContentResolver (only passed along).
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal ContentResolver()
        {
        }
    }
}
