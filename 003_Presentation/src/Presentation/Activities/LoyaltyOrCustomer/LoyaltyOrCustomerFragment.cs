/*
 * Builds a two-tab page for finding someone for the sale: a ViewPager holds a loyalty contact
 * search and a customer search as child fragments, and a TabLayout is tied to that pager. The tab
 * titles and the page fragments are passed as two parallel arrays, so entry n of one belongs with
 * entry n of the other.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Presentation.Activities.Base;
using Presentation.Activities.CustomerSearch;
using Presentation.Activities.LoyaltyContact;
using Presentation.Adapters;
using Presentation.Utils.Utils;

namespace Presentation.Activities.LoyaltyOrCustomer
{
    // Finds a loyalty contact or a customer for the sale, one tab each.
    public class LoyaltyOrCustomerFragment : PosFragment
    {
        public static LoyaltyOrCustomerFragment NewInstance()
        {
            return new LoyaltyOrCustomerFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.LoyaltyOrCustomerScreen, null);

            var pager = view.FindViewById<ViewPager>(Resource.Id.LoyaltyOrCustomerScreenPager);
            // The child fragment manager is used because the pages are nested inside this
            // fragment, so their lifecycle follows this fragment and not the activity.
            pager.Adapter = new TabPagerAdapter(ChildFragmentManager,
                new[] { GetString(Resource.String.LoyaltyOrCustomerFindLoyaltyContact), GetString(Resource.String.LoyaltyOrCustomerFindCustomer) },
                new Fragment[] { new LoyaltyContactSearchFragment(), CustomerSearchFragment.NewInstance() });
            // This runs after the adapter is set, because the tabs are built from the pager's
            // adapter.
            view.FindViewById<TabLayout>(Resource.Id.LoyaltyOrCustomerScreenTabLayout).SetupWithViewPager(pager);

            return view;
        }
    }
}
