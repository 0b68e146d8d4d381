// Stand-in for the Android host (Xamarin.Android): android.view.InflateException, thrown for a layout it cannot build.
using System;

namespace Android.Views
{
    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}
