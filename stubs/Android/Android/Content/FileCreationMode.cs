// Stand-in for the Android host (Xamarin.Android): file modes of Context.GetSharedPreferences.
namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }
}
