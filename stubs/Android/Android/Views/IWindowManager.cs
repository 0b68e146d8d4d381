// Stand-in for the Android host (Xamarin.Android): android.view.WindowManager.
namespace Android.Views
{
    public interface IWindowManager
    {
        Display DefaultDisplay { get; }

        void AddView(View view, ViewGroup.LayoutParams @params);

        void RemoveViewImmediate(View view);
    }
}
