// Stand-in for the Android host (Xamarin.Android): android.support.v7.app.ActionBarDrawerToggle; the action bar's
// home button opens and closes the drawer.
using Android.App;
using Android.Content.Res;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;

namespace Android.Support.V7.App
{
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout drawerLayout;

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.drawerLayout = drawerLayout;
        }

        /// <summary>
        /// Empty here, unlike Android, where SyncState sets the home button's drawer indicator to
        /// match whether the drawer is open.
        /// </summary>
        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Android.Resource.Id.Home)
            {
                return false;
            }
            if (drawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                drawerLayout.CloseDrawer(GravityCompat.Start);
            }
            else
            {
                drawerLayout.OpenDrawer(GravityCompat.Start);
            }
            return true;
        }

        public void OnDrawerClosed(global::Android.Views.View drawerView)
        {
        }

        public void OnDrawerOpened(global::Android.Views.View drawerView)
        {
        }
    }
}
