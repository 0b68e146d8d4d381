// Stand-in for the Android host (Xamarin.Android): android.app.Application, created by Android.App.Device at start.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }
    }
}
