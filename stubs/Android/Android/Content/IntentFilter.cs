// Stand-in for the Android host (Xamarin.Android): android.content.IntentFilter (actions only).
using System.Collections.Generic;

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();

        public void AddAction(string action)
        {
            Actions.Add(action);
        }
    }
}
