// Stand-in for the Android host (Xamarin.Android): android.content.res.Configuration.
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; }
    }
}
