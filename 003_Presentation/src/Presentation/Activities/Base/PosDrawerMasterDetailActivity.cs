/*
 * Drawer activity that on tablets adds a second, detail container. Fragments can be swapped into
 * it, and attached fragments tint its card instead of the main content card.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;

namespace Presentation.Activities.Base
{
    public abstract class PosDrawerMasterDetailActivity : PosDrawerActivity
    {
        /// <summary>
        /// Container for ReplaceDetailFragment and the tablet tint; it exists only in the tablet
        /// layout.
        /// </summary>
        protected int DetailContentId =  Resource.Id.detail_content_holder;

        protected override void SetContentView()
        {
            if (IsTablet)
            {
                SetContentView(Resource.Layout.drawer_content_indicator_master_detail);
            }
            else
            {
                // other doesn't use any master detail
                SetContentView(Resource.Layout.drawer_content_indicator);
            }
        }

        protected void ReplaceDetailFragment(PosFragment fragment)
        {
            var ft = SupportFragmentManager.BeginTransaction();
            ft.Replace(DetailContentId, fragment);
            // Commit is asynchronous, so the new fragment is attached after this method returns.
            ft.Commit();
        }

        public override void OnAttachFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Skips PosActivity's tinting of the content card; on tablets the detail card takes
            // the fragment's colour instead.
            OnAttachFragmentSkipContent(fragment);

            if (IsTablet && fragment is PosFragment posFragment)
            {
                CardView card = FindViewById<CardView>(DetailContentId);
                card.SetCardBackgroundColor(posFragment.TabletBackgroundColor);
            }
        }
    }
}
