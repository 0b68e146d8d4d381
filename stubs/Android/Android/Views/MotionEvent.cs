// Stand-in for the Android host (Xamarin.Android): android.view.MotionEvent; the device's taps send one.
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action, View target)
        {
            Action = action;
            Target = target;
        }

        public MotionEventActions Action { get; }

        internal View Target { get; }
    }
}
