// Stand-in for the Android host (Xamarin.Android): android.content.ContextWrapper.
using System;
using Android.Runtime;

namespace Android.Content
{
    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base()
        {
        }
    }
}
