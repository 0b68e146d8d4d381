// Stand-in for the Android host (Xamarin.Android): android.support.v4.content.ContextCompat.
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id);
        }

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            // Always granted here; Android really checks it.
            return Permission.Granted;
        }
    }
}
