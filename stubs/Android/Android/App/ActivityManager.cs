// Stand-in for the Android host (Xamarin.Android): android.app.ActivityManager; the app's one task is always in front.
namespace Android.App
{
    public class ActivityManager : Java.Lang.Object
    {
        internal ActivityManager()
        {
        }

        public void MoveTaskToFront(int taskId, MoveTaskFlags flags)
        {
        }
    }
}
