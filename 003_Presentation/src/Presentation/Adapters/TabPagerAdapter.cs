/*
 * Serves a ViewPager its pages from two parallel arrays: page i is fragments[i], titled titles[i].
 * The page count comes from fragments alone, so titles needs at least as many entries or a title
 * lookup throws.
 */
using Android.Support.V4.App;

namespace Presentation.Adapters
{
    // The pages of a tabbed screen: one fragment and its tab title each.
    public class TabPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly string[] titles;
        private readonly Fragment[] fragments;

        public TabPagerAdapter(FragmentManager fm, string[] titles, Fragment[] fragments) : base(fm)
        {
            this.titles = titles;
            this.fragments = fragments;
        }

        public override int Count
        {
            get { return fragments.Length; }
        }

        public override Fragment GetItem(int position)
        {
            return fragments[position];
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(titles[position]);
        }
    }
}
