/*
 * Shows a paged grid of quick-pick items. PluMenuFragment loads the menu items asynchronously.
 * PluMenuPagerAdapter groups them into one PluMenuPage per PageId, and each page is drawn by a
 * PluMenuItemFragment that fills up to nine fixed slots. Tapping a filled slot adds one unit of
 * that item to the retail transaction through TransactionModel. On phones a PosTotalFragment sits
 * in the totals area; on tablets that area is hidden. The host activity only sets the title, the
 * up button and the initial fragment.
 */
using Android.App;
using Android.OS;
using Presentation.Activities.Base;
using Android.Support.V7.App;
using Android.Views;
using Android.Support.V4.App;
using Android.Graphics;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Utils.Utils;
using System.Linq;
using Android.Widget;
using System;
using Android.Support.V4.Content;
using Presentation.Models;
using static Presentation.Utils.Utils.ViewPagerUtils;
using Android.Support.V4.View;
using Presentation.Activities.RetailPos;
using ImageView = Android.Widget.ImageView;

namespace Presentation.Activities.PluMenu
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class PluMenuActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Title = GetString(Resource.String.PluMenu);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Only runs on first creation. After recreation the fragment manager restores the
            // existing fragment.
            if (bundle == null)
            {
                //fragment adding
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, PluMenuFragment.NewInstance());
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            if (itemId == Android.Resource.Id.Home)
            {
                // The up button closes this screen, and the base handler still runs afterwards.
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
    }

    public class PluMenuFragment : PosFragment
    {
        /// <summary>
        /// Created anew on each view creation from the host activity. It supplies the PLU menu
        /// items loaded in LoadPluMenu.
        /// </summary>
        private RetailItemModel itemModel;
        private ViewPager pager;
        private Xamarin.ViewPagerIndicator.LinePageIndicator viewPagerIndicator;

        public override Color TabletBackgroundColor
        {
            get
            {
                return new Color(ContextCompat.GetColor(Activity, Resource.Color.colorPrimaryAlpha));
            }
        }

        public static PluMenuFragment NewInstance()
        {
            return new PluMenuFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            itemModel = new RetailItemModel(Activity);
            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_plu_menu, null);

            // On a tablet the totals container is hidden and no totals fragment is added.
            // Otherwise a PosTotalFragment is placed in it.
            if (Activity is PosActivity && (Activity as PosActivity).IsTablet)
            {
                view.FindViewById(Resource.Id.fragmentTotal).Visibility = ViewStates.Gone;                
            }
            else
            {
                // Child fragments are restored along with the saved state, so the totals fragment
                // is added only when there is no saved state.
                if (savedInstanceState == null)
                {
                    var childFragmentTransaction = ChildFragmentManager.BeginTransaction();
                    childFragmentTransaction.Replace(Resource.Id.fragmentTotal, Activities.RetailPos.PosTotalFragment.NewInstance());
                    childFragmentTransaction.Commit();
                }
            }

            pager = view.FindViewById<ViewPager>(Resource.Id.pager);
            // Keeps one page on each side of the current page alive. With a
            // FragmentStatePagerAdapter, pages further away are destroyed with their state saved.
            pager.OffscreenPageLimit = 1;
            pager.SetPageTransformer(true, new ZoomOutPageTransformer());
            viewPagerIndicator = view.FindViewById<Xamarin.ViewPagerIndicator.LinePageIndicator>(Resource.Id.viewPagerIndicator);

            // Not awaited: the view is returned at once, and the pager stays empty until the items
            // arrive.
            LoadPluMenu();
            return view;
        }

        /// <summary>
        /// Runs to completion after OnCreateView has returned. A null result leaves the pager
        /// without an adapter and the indicator unbound.
        /// </summary>
        private async void LoadPluMenu()
        {
            var menu = await itemModel.GetPluMenuRetailItems();
            if (menu != null)
            {
                pager.Adapter = new PluMenuPagerAdapter(ChildFragmentManager, menu);
                // The indicator is bound only after the adapter exists, because it takes its page
                // count from the pager's adapter.
                viewPagerIndicator.SetViewPager(pager);
            }
        }
    }

    /// <summary>
    /// Pages are built once in the constructor, so the page count stays fixed for the life of the
    /// adapter.
    /// </summary>
    public class PluMenuPagerAdapter : FragmentStatePagerAdapter
    {
        private List<PluMenuPage> pages;

        /// <summary>
        /// Used by the runtime to wrap an existing Java instance; it builds no pages.
        /// </summary>
        public PluMenuPagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public PluMenuPagerAdapter(Android.Support.V4.App.FragmentManager fm, List<PLUMenuRetailItem> items) : base(fm)
        {
            pages = new List<PluMenuPage>();
            // Sorting by PageId puts equal PageIds next to each other. OrderBy is stable, so items
            // within a page keep their input order.
            foreach (var item in items.OrderBy(x => x.PageId).ToList())
            {
                // A new page starts when there are no pages yet or the PageId differs from that of
                // the last page's first item. Example: PageIds 2, 1, 2, 3 sort to 1, 2, 2, 3 and
                // give three pages holding one, two and one items. An empty list gives zero pages.
                if (pages.Count == 0 || pages[pages.Count - 1].Items[0].PageId != item.PageId)
                {
                    pages.Add(new PluMenuPage());
                }
                pages[pages.Count - 1].Items.Add(item);
            }
        }

        public override int Count
        {
            get
            {
                return pages.Count;
            }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // Builds a new fragment for the page at the requested position each time the pager
            // asks for one.
            return PluMenuItemFragment.NewInstance(pages[position]);
        }
    }

    /// <summary>
    /// Holds the items that share one PageId. The list starts empty and is filled by
    /// PluMenuPagerAdapter.
    /// </summary>
    public class PluMenuPage
    {
        public List<PLUMenuRetailItem> Items { get; set; }

        public PluMenuPage()
        {
            Items = new List<PLUMenuRetailItem>();
        }
    }

    public class PluMenuItemFragment : PosFragment, View.IOnClickListener
    {
        /// <summary>
        /// Set only through NewInstance and kept in a field, not in Arguments. When it is null,
        /// OnCreateView returns the bare layout with no slots filled.
        /// </summary>
        private PluMenuPage pluMenuPage;
        private TransactionModel transactionModel;

        public static PluMenuItemFragment NewInstance(PluMenuPage page)
        {
            return new PluMenuItemFragment() { pluMenuPage = page };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // OnClick uses this model to add the tapped item to the retail transaction.
            transactionModel = new TransactionModel(Activity, null);
            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_plu_menu_item, null);

            if (pluMenuPage == null)
            {
                return view;
            }

            foreach (var item in pluMenuPage.Items)
            {
                ImageView img = null;
                View imgContainer = null;
                TextView txt = null;
                // A PageIndex from 1 to 9 picks the matching slot's image, container and label.
                // Any other value leaves all three null, and the item is skipped.
                if (item.PageIndex == 1)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img1);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer1);
                    txt = view.FindViewById<TextView>(Resource.Id.txt1);
                }
                else if (item.PageIndex == 2)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img2);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer2);
                    txt = view.FindViewById<TextView>(Resource.Id.txt2);
                }
                else if (item.PageIndex == 3)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img3);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer3);
                    txt = view.FindViewById<TextView>(Resource.Id.txt3);
                }
                else if (item.PageIndex == 4)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img4);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer4);
                    txt = view.FindViewById<TextView>(Resource.Id.txt4);
                }
                else if (item.PageIndex == 5)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img5);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer5);
                    txt = view.FindViewById<TextView>(Resource.Id.txt5);
                }
                else if (item.PageIndex == 6)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img6);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer6);
                    txt = view.FindViewById<TextView>(Resource.Id.txt6);

                }
                else if (item.PageIndex == 7)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img7);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer7);
                    txt = view.FindViewById<TextView>(Resource.Id.txt7);
                }
                else if (item.PageIndex == 8)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img8);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer8);
                    txt = view.FindViewById<TextView>(Resource.Id.txt8);
                }
                else if (item.PageIndex == 9)
                {
                    img = view.FindViewById<ImageView>(Resource.Id.img9);
                    imgContainer = view.FindViewById<View>(Resource.Id.ImgContainer9);
                    txt = view.FindViewById<TextView>(Resource.Id.txt9);
                }

                // A slot is filled and made clickable only when the item has at least one image.
                // The first image is decoded and shown, and the label is set from the item's
                // Description. Slots with no image keep their layout defaults and get no click
                // listener.
                if (img != null && item.Item != null && item.Item.Images != null && item.Item.Images.Count > 0)
                {
                    img.SetImageBitmap(ImageUtils.DecodeImage(item.Item.Images[0].Image, true));
                    imgContainer.SetOnClickListener(this);
                    if (txt != null)
                    {
                        txt.Text = item.Item.Description;
                    }
                }
            }

            return view;
        }

        /// <summary>
        /// Maps the clicked container back to its PageIndex and takes the first item on this page
        /// with that index.
        /// </summary>
        public void OnClick(View v)
        {
            PLUMenuRetailItem item = null;

            switch (v.Id)
            {
                case Resource.Id.ImgContainer1:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 1);
                    break;
                case Resource.Id.ImgContainer2:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 2);
                    break;
                case Resource.Id.ImgContainer3:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 3);
                    break;
                case Resource.Id.ImgContainer4:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 4);
                    break;
                case Resource.Id.ImgContainer5:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 5);
                    break;
                case Resource.Id.ImgContainer6:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 6);
                    break;
                case Resource.Id.ImgContainer7:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 7);
                    break;
                case Resource.Id.ImgContainer8:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 8);
                    break;
                case Resource.Id.ImgContainer9:
                    item = pluMenuPage.Items.FirstOrDefault(x => x.PageIndex == 9);
                    break;
            }

            // Each tap adds a quantity of 1. An id outside the nine containers leaves the item
            // null, and nothing is added.
            if (item != null)
            {
                transactionModel.AddItemToRetailTransaction(item.Item, 1);
            }
        }
    }
}
