// Stand-in for the Android host (Xamarin.Android): android.support.v4.app.FragmentActivity; dispatches the lifecycle,
// options menus and activity results to its fragments.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        private FragmentManager supportFragmentManager;
        private readonly List<Fragment> resultFragments = new List<Fragment>();

        public FragmentManager SupportFragmentManager
        {
            get { return supportFragmentManager ?? (supportFragmentManager = new FragmentManager(this, null)); }
        }

        public virtual void OnAttachFragment(Fragment fragment)
        {
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            int index = (requestCode >> 16) - 1;
            if (index >= 0 && index < resultFragments.Count)
            {
                resultFragments[index].OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
            }
        }

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            int index = resultFragments.IndexOf(fragment);
            if (index < 0)
            {
                resultFragments.Add(fragment);
                index = resultFragments.Count - 1;
            }
            // Request codes above 16 bits are cut to their low 16 bits here, unlike Android, which
            // throws for them. For example, fragment index 0 with code 5 gives 0x10005.
            Device.StartActivity(this, intent, ((index + 1) << 16) | (requestCode & 0xffff));
        }

        internal override void PerformCreate()
        {
            base.PerformCreate();
            SupportFragmentManager.Start();
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.DispatchResume();
        }

        internal override void PerformPause()
        {
            base.PerformPause();
            SupportFragmentManager.DispatchPause();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.DispatchSaveInstanceState();
        }

        internal override void BuildMenu(Menu menu)
        {
            base.BuildMenu(menu);
            var inflater = new MenuInflater(this);
            List<Fragment> fragments = SupportFragmentManager.WithOptionsMenu();
            fragments.ForEach(f => f.OnCreateOptionsMenu(menu, inflater));
            fragments.ForEach(f => f.OnPrepareOptionsMenu(menu));
        }

        internal override bool PerformOptionsItemSelected(IMenuItem item)
        {
            return OnOptionsItemSelected(item) || SupportFragmentManager.WithOptionsMenu().Exists(f => f.OnOptionsItemSelected(item));
        }
    }
}
