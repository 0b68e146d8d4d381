// Stand-in for the Android host (Xamarin.Android): memory trim levels.
namespace Android.Content
{
    public enum TrimMemory
    {
        RunningModerate = 5,
        UiHidden = 20,
        Complete = 80
    }
}
