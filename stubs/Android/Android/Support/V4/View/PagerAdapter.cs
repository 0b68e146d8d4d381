// Stand-in for the Android host (Xamarin.Android): android.support.v4.view.PagerAdapter, the pages of a ViewPager.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        // The pager shows page `position` in `container`.
        internal virtual void InstantiateItem(ViewGroup container, int position)
        {
        }
    }
}
