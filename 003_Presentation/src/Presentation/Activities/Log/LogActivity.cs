/*
 * Hosts the log screen: a view pager with two pages, the application log and the integration log,
 * tied to a scrollable tab strip. OnCreate builds the nested adapter on the support fragment
 * manager and attaches it to the pager. Each page the adapter creates is a LogFragment that learns
 * which log type to show from an integer argument under the key "LogType", which the fragment
 * reads back when it builds its view. Tab titles come from string resources and use the same page
 * positions as the fragments.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Presentation.Activities.Base;
using Android.Support.V4.App;
using Android.Views;

namespace Presentation.Activities.Log
{
    [Android.App.Activity]
	public class LogActivity : PosActivity
	{
        private ViewPager viewpager;
        private TabLayout tabLayout;
        private LogPagerAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            viewpager = FindViewById<ViewPager>(Resource.Id.viewpager_log);

            adapter = new LogPagerAdapter(SupportFragmentManager, this);
            viewpager.Adapter = adapter;

            tabLayout = FindViewById<TabLayout>(Resource.Id.log_tabs);
            tabLayout.SetBackgroundResource(Resource.Color.primary);
            // The first colour is for unselected tabs and the second for the selected tab.
            tabLayout.SetTabTextColors(new Color(ContextCompat.GetColor(this, Resource.Color.withe_alpha)), new Color(ContextCompat.GetColor(this, Resource.Color.withe_full)));
            tabLayout.TabMode = TabLayout.ModeScrollable;
            tabLayout.TabGravity = TabLayout.GravityCenter;

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // The tab strip takes the action bar's elevation and the bar drops to zero, so the
                // shadow falls under the tabs rather than between the bar and the tabs. Elevation
                // exists only from Lollipop on, which is why the version check is needed.
                tabLayout.Elevation = SupportActionBar.Elevation;
                SupportActionBar.Elevation = 0;
            }
        }

        /// <summary>
        /// The layout must contain viewpager_log and log_tabs, or the FindViewById calls in
        /// OnCreate return null.
        /// </summary>
        protected override void SetContentView() { SetContentView(Resource.Layout.activity_log); }

        class LogPagerAdapter : FragmentStatePagerAdapter
        {
            private readonly Android.Content.Context context;

            public LogPagerAdapter(FragmentManager fm, Android.Content.Context context) : base(fm)
            {
                this.context = context;
            }

            public override Fragment GetItem(int position)
            {
                // Position 0 maps to Application and position 1 to Integration. Count is 2, so no
                // other position is ever requested.
                MelriVik.Omni.Domain.DataModel.Pos.Log.LogType? type = MelriVik.Omni.Domain.DataModel.Pos.Log.LogType.Application;
                if (position == 1)
                {
                    type = MelriVik.Omni.Domain.DataModel.Pos.Log.LogType.Integration;
                }

                var fragment = new LogFragment();
                fragment.Arguments = new Bundle();
                // The nullable enum is stored as its integer value, and LogFragment turns it back
                // into the enum with Enum.ToObject.
                fragment.Arguments.PutInt("LogType", (int) type);

                return fragment;
            }

            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
            {
                if (position == 0) { return new Java.Lang.String(context.GetString(Resource.String.pre_menu_header)); }
                return new Java.Lang.String(context.GetString(Resource.String.integration));
            }

            public override int Count
            {
                get { return 2; }
            }
        }
	}
}
