// Stand-in for the Android host (Xamarin.Android): android.widget.SpinnerAdapter.
using Android.Views;

namespace Android.Widget
{
    public interface ISpinnerAdapter
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }
}
