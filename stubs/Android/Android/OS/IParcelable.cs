// Stand-in for the Android host (Xamarin.Android): android.os.Parcelable.
namespace Android.OS
{
    public interface IParcelable
    {
    }
}
