// Stand-in for the Android host (Xamarin.Android): MotionEvent actions.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }
}
