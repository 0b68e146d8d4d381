// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.FragmentStatePagerAdapter, whose pages
// are fragments: showing a page puts the adapter's fragment for it into the pager.
using System;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;

namespace Android.Support.V4.App
{
    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        private readonly FragmentManager fragmentManager;

        public FragmentStatePagerAdapter(FragmentManager fm)
        {
            fragmentManager = fm;
        }

        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment GetItem(int position);

        internal override void InstantiateItem(ViewGroup container, int position)
        {
            fragmentManager.BeginTransaction().Replace(container.Id, GetItem(position)).Commit();
        }
    }
}
