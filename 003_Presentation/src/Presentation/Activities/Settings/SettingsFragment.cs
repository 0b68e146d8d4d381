/*
 * Builds the settings screen as two swiped tabs, general settings and external accessory settings,
 * and passes a back request on to the general tab. OnCreateView has to run before GoBack, because
 * the general tab is created only there.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Utils.Utils;

namespace Presentation.Activities.Settings
{
    // The settings screen: the general settings and the external accessory settings, one tab each.
    public class SettingsFragment : PosFragment
    {
        /// <summary>
        /// Kept so that GoBack reaches the same instance the pager shows. It is null until
        /// OnCreateView runs, so an earlier GoBack throws a NullReferenceException.
        /// </summary>
        private GeneralSettingsFragment generalSettingsFragment;

        public SettingsFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.SettingsScreen, null);

            generalSettingsFragment = GeneralSettingsFragment.NewInstance();
            var pager = view.FindViewById<ViewPager>(Resource.Id.SettingsPager);
            // ChildFragmentManager is used because the tab fragments live inside this fragment.
            // The titles and the fragments are given in the same order, general first and
            // accessory second.
            pager.Adapter = new TabPagerAdapter(ChildFragmentManager,
                new[] { GetString(Resource.String.SettingsGeneralSettings), GetString(Resource.String.SettingsExternalAccessory) },
                new Fragment[] { generalSettingsFragment, new ExternalAccessorySettingsFragment() });
            // Links the tabs to the pager: the tab titles come from the pager's adapter, and a tap
            // on a tab turns the page.
            view.FindViewById<TabLayout>(Resource.Id.SettingTabLayout).SetupWithViewPager(pager);

            return view;
        }

        public void GoBack()
        {
            generalSettingsFragment.GoBack();
        }
    }
}
