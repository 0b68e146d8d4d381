/*
 * A list adapter for item search results. Each row shows the item description, the item id, and
 * the item's first image when it has any. The context parameter is not passed on; only the click
 * action reaches the base adapter.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using Presentation.Utils.Utils;

namespace Presentation.Adapters
{
    public class RetailItemSearchAdapter : ItemListAdapter<RetailItem>
    {
        public RetailItemSearchAdapter(Context context, Action<RetailItem> onClick) : base(Resource.Layout.RetailItemSearchItem, Bind, onClick)
        {
        }

        private static void Bind(View view, RetailItem item)
        {
            view.FindViewById<TextView>(Resource.Id.RetailItemSearchItemTitle).Text = item.Description;
            view.FindViewById<TextView>(Resource.Id.RetailItemSearchItemSubtitle).Text = item.Id;
            var image = view.FindViewById<ImageView>(Resource.Id.RetailItemSearchItemImage);
            if (item.Images != null && item.Images.Count > 0)
            {
                // Only the first image is decoded, with the flag set to favour speed over quality.
                image.SetImageBitmap(ImageUtils.DecodeImage(item.Images[0].Image, preferQuality: false));
            }
            else
            {
                // The image is cleared because a recycled row may still show the picture of an
                // item bound earlier.
                ImageUtils.ClearImageView(image);
            }
        }
    }
}
