/*
 * Activity base that adds a navigation drawer to PosActivity. Its SetContentView override makes
 * base.OnCreate inflate the drawer layout, so the drawer views can be looked up right after the
 * base call. The drawer list is sized to the screen, backed by a RecyclerView adapter, and rebuilt
 * on every resume from CreateItems. Taps on items go to ItemSelected. The ActionBarDrawerToggle
 * listens to the drawer only while the activity is resumed, and it is kept in sync after create
 * and on configuration changes.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Util;
using Presentation.Adapters;

namespace Presentation.Activities.Base
{
    public abstract class PosDrawerActivity : PosActivity
    {
        private ActionBarDrawerToggle actionBarDrawerToggle;
        private DrawerLayout drawerLayout;
        private RecyclerView recyclerView;
        private RetailPosDrawerAdapter adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            recyclerView = FindViewById<RecyclerView>(Resource.Id.drawer);

            // The drawer leaves at least min_drawer_margin of the screen uncovered and is capped
            // at max_drawer_width. For example, a 1080 px screen with a 168 px margin and a 960 px
            // cap gives Min(912, 960) = 912 px.
            var maxDrawerWidth = Resources.GetDimensionPixelSize(Resource.Dimension.max_drawer_width);
            var metrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            var width = System.Math.Min(metrics.WidthPixels - Resources.GetDimensionPixelSize(Resource.Dimension.min_drawer_margin), maxDrawerWidth);
            recyclerView.LayoutParameters.Width = width;

            // Zero is passed for both accessibility description resources of the toggle.
            actionBarDrawerToggle = new ActionBarDrawerToggle(this, drawerLayout, 0, 0);
            // The adapter reports each tapped item's action type to the subclass through
            // ItemSelected.
            adapter = new RetailPosDrawerAdapter(ItemSelected);
            recyclerView.SetAdapter(adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.HasFixedSize = true;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            actionBarDrawerToggle.SyncState();
        }

        protected override void OnResume()
        {
            base.OnResume();

            drawerLayout.AddDrawerListener(actionBarDrawerToggle);

            // Items are rebuilt on each resume, so changes made while another screen was in front
            // show up in the drawer.
            UpdateDrawer();
        }

        protected override void OnPause()
        {
            drawerLayout.RemoveDrawerListener(actionBarDrawerToggle);
            
            base.OnPause();
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.drawer_content);
        }

        protected void UpdateDrawer()
        {
            adapter.SetItems(CreateItems());
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            actionBarDrawerToggle.OnConfigurationChanged(newConfig);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Syncing again after restore makes the toggle's indicator match whether the drawer
            // was left open.
            actionBarDrawerToggle.SyncState();
        }

        protected abstract List<RetailPosDrawerAdapter.DrawerMenuItem> CreateItems();

        protected abstract void ItemSelected(int actionType);

        protected void OpenDrawer()
        {
            drawerLayout.OpenDrawer(GravityCompat.Start);
        }

        protected void CloseDrawer()
        {
            drawerLayout.CloseDrawer(GravityCompat.Start);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle consumes the home button to open or close the drawer; other items fall
            // through to the base.
            if (actionBarDrawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
