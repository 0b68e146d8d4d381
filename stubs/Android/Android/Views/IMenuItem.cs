// Stand-in for the Android host (Xamarin.Android): android.view.MenuItem.
namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }

        IMenuItem SetIcon(int iconRes);
    }
}
