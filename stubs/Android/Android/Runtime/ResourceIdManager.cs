// Stand-in for the Android host (Xamarin.Android): runs the app's Resource.UpdateIdValues once, which sets the
// resource ids of the libraries the app uses.
using System.Reflection;
using Android.App;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        private static bool done;

        public static void UpdateIdValues()
        {
            if (done || Device.ResourceType == null)
            {
                return;
            }
            done = true;
            Device.ResourceType.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
        }
    }
}
