// Stand-in for the Android host (Xamarin.Android): android.view.Window; its decor view holds the activity's content.
using Android.Content;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new ViewGroup(context) { windowToken = new Token() };
        }

        public View DecorView { get; }

        internal WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags)
        {
            Flags |= flags;
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            Flags &= ~flags;
        }

        internal sealed class Token : Java.Lang.Object, OS.IBinder
        {
        }
    }
}
