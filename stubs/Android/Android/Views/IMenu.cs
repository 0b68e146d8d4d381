// Stand-in for the Android host (Xamarin.Android): android.view.Menu.
namespace Android.Views
{
    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }
}
