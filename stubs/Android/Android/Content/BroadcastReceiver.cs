// Stand-in for the Android host (Xamarin.Android): android.content.BroadcastReceiver.
namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
