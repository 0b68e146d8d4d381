// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.FragmentManager. Attaching a fragment runs
// OnCreate, OnCreateView (its view goes into the container), OnActivityCreated and, when the host is resumed, OnResume.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly Fragment parent;
        private readonly List<Fragment> fragments = new List<Fragment>();
        private readonly List<Action> pending = new List<Action>();
        private bool started;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return fragments.FindLast(f => f.tag == tag);
        }

        internal void Enqueue(IEnumerable<Action> operations)
        {
            pending.AddRange(operations);
            if (started)
            {
                Device.Post(ExecutePending);
            }
        }

        internal void Start()
        {
            started = true;
            ExecutePending();
        }

        private void ExecutePending()
        {
            while (pending.Count > 0 && Device.Activities.Contains(activity))
            {
                Action operation = pending[0];
                pending.RemoveAt(0);
                operation();
            }
        }

        internal void Replace(int containerId, Fragment fragment, string tag)
        {
            foreach (Fragment old in fragments.Where(f => f.containerId == containerId).ToList())
            {
                Remove(old);
            }
            View root = parent != null ? parent.View : activity.Window.DecorView;
            if (!(root?.FindViewById(containerId) is ViewGroup container))
            {
                throw new ArgumentException("No view found for id 0x" + containerId.ToString("x") + " (" + Device.Resources.IdName(containerId) + ") for fragment " + fragment.GetType().Name);
            }
            fragment.Activity = activity;
            fragment.manager = this;
            fragment.containerId = containerId;
            fragment.tag = tag;
            fragments.Add(fragment);
            if (parent == null)
            {
                activity.OnAttachFragment(fragment);
            }
            fragment.OnCreate(null);
            View view = fragment.OnCreateView(LayoutInflater.From(activity), container, null);
            fragment.View = view;
            // A view that already has a parent is left where it is, where Android's addView would
            // throw.
            if (view != null && view.parent == null)
            {
                container.AddView(view);
            }
            fragment.OnActivityCreated(null);
            fragment.ChildFragmentManager.Start();
            if (activity.resumed && (parent == null || parent.resumed))
            {
                Resume(fragment);
            }
            activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Only OnPause runs on removal, and the fragment's Activity stays set. Android also calls
        /// OnStop, OnDestroyView, OnDestroy and OnDetach.
        /// </summary>
        private void Remove(Fragment fragment)
        {
            if (fragment.resumed)
            {
                Pause(fragment);
            }
            (fragment.View?.parent)?.RemoveChild(fragment.View);
            fragments.Remove(fragment);
            activity.InvalidateOptionsMenu();
        }

        internal void DispatchResume()
        {
            fragments.Where(f => !f.resumed).ToList().ForEach(Resume);
        }

        internal void DispatchPause()
        {
            fragments.Where(f => f.resumed).ToList().ForEach(Pause);
        }

        internal void DispatchSaveInstanceState()
        {
            foreach (Fragment fragment in fragments.ToList())
            {
                // Each bundle is dropped after the call, so nothing saved reaches a later
                // OnCreate, unlike Android, which restores it.
                fragment.OnSaveInstanceState(new OS.Bundle());
                fragment.ChildManagerOrNull?.DispatchSaveInstanceState();
            }
        }

        internal List<Fragment> WithOptionsMenu()
        {
            var result = new List<Fragment>();
            foreach (Fragment fragment in fragments)
            {
                if (fragment.HasOptionsMenu)
                {
                    result.Add(fragment);
                }
                if (fragment.ChildManagerOrNull != null)
                {
                    result.AddRange(fragment.ChildManagerOrNull.WithOptionsMenu());
                }
            }
            return result;
        }

        private static void Resume(Fragment fragment)
        {
            fragment.resumed = true;
            fragment.OnResume();
            fragment.ChildManagerOrNull?.DispatchResume();
        }

        private static void Pause(Fragment fragment)
        {
            fragment.ChildManagerOrNull?.DispatchPause();
            fragment.OnPause();
            fragment.resumed = false;
        }
    }
}
