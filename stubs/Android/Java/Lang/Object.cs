// Stand-in for the Android host (Xamarin.Android): Java.Lang.Object, the base of every Java peer class.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object()
        {
        }

        /// <summary>
        /// Both arguments are ignored here; on Android this binds the object to that Java instance.
        /// </summary>
        protected Object(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
