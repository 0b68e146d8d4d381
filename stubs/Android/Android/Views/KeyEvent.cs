// Stand-in for the Android host (Xamarin.Android): android.view.KeyEvent (editor actions pass none here).
namespace Android.Views
{
    public class KeyEvent : Java.Lang.Object
    {
    }
}
