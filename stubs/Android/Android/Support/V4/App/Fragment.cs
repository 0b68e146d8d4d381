// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.Fragment; its FragmentManager runs its lifecycle.
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;
        private bool hasOptionsMenu;
        internal FragmentManager manager;
        internal int containerId;
        internal string tag;
        internal bool resumed;

        public FragmentActivity Activity { get; internal set; }

        public Context Context
        {
            get { return Activity; }
        }

        /// <summary>
        /// Before attachment Activity is null, so this throws NullReferenceException where Android
        /// throws IllegalStateException.
        /// </summary>
        public Resources Resources
        {
            get { return Activity.Resources; }
        }

        public View View { get; internal set; }

        public Bundle Arguments { get; set; }

        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu
        {
            get
            {
                return hasOptionsMenu;
            }
            set
            {
                hasOptionsMenu = value;
                Activity?.InvalidateOptionsMenu();
            }
        }

        public FragmentManager ChildFragmentManager
        {
            get { return childFragmentManager ?? (childFragmentManager = new FragmentManager(Activity, this)); }
        }

        internal FragmentManager ChildManagerOrNull
        {
            get { return childFragmentManager; }
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Activity.StartActivityFromFragment(this, intent, requestCode);
        }

        /// <summary>
        /// The manager in this stub always passes null, so saved state is never restored here as
        /// Android would restore it.
        /// </summary>
        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }
    }
}
