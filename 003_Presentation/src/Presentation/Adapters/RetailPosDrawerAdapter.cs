/*
 * The navigation drawer list, built from DrawerMenuItem entries. Header entries use view type 1,
 * which selects a separate header layout that shows only a title. Action entries show an image, a
 * title and an optional subtitle. A tap on a header does nothing; a tap on an action passes its
 * ActionType to the callback.
 */
using System;
using Android.Views;
using Android.Widget;

namespace Presentation.Adapters
{
    public class RetailPosDrawerAdapter : ItemListAdapter<RetailPosDrawerAdapter.DrawerMenuItem>
    {
        private const int HeaderViewType = 1;

        public RetailPosDrawerAdapter(Action<int> itemSelected)
            : base(Resource.Layout.RetailPosDrawerItem, Bind, item =>
            {
                if (!item.IsHeader)
                {
                    itemSelected(item.ActionType);
                }
            })
        {
        }

        public override int GetItemViewType(int position)
        {
            // The view type comes from the item itself, so headers can appear at any position.
            return Items[position].IsHeader ? HeaderViewType : 0;
        }

        protected override int GetLayoutId(int viewType)
        {
            // View type 1 gets the header layout; every other type falls back to the base layout.
            return viewType == HeaderViewType ? Resource.Layout.ListHeaderItem : base.GetLayoutId(viewType);
        }

        private static void Bind(View view, DrawerMenuItem item)
        {
            if (item.IsHeader)
            {
                view.FindViewById<TextView>(Resource.Id.ListHeaderItemTitle).Text = item.Title;
                // The header layout has only a title, so the action-row views are not looked up.
                return;
            }
            view.FindViewById<ImageView>(Resource.Id.RetailPosDrawerItemImage).SetImageResource(item.Image);
            view.FindViewById<TextView>(Resource.Id.RetailPosDrawerItemTitle).Text = item.Title;
            var subtitle = view.FindViewById<TextView>(Resource.Id.RetailPosDrawerItemSubtitle);
            subtitle.Text = item.Subtitle;
            // An empty or null subtitle hides its view, so a reused row does not keep an earlier
            // subtitle.
            subtitle.Visibility = string.IsNullOrEmpty(item.Subtitle) ? ViewStates.Gone : ViewStates.Visible;
        }

        public class DrawerMenuItem
        {
            public string Title { get; set; }
            public string Subtitle { get; set; }
            /// <summary>
            /// A drawable resource id, given to SetImageResource.
            /// </summary>
            public int Image { get; set; }
            /// <summary>
            /// The value passed to the itemSelected callback when this entry is tapped.
            /// </summary>
            public int ActionType { get; set; }
            public bool IsHeader { get; set; }
        }
    }
}
