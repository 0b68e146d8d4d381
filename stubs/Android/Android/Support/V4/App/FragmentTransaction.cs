// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.FragmentTransaction; Commit runs it on the UI queue.
using System;
using System.Collections.Generic;

namespace Android.Support.V4.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            operations.Add(() => manager.Replace(containerViewId, fragment, tag));
            return this;
        }

        public int Commit()
        {
            manager.Enqueue(operations);
            // Always 0; Android returns a negative number unless addToBackStack was called.
            return 0;
        }
    }
}
