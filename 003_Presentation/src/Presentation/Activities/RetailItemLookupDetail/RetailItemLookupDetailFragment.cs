/*
 * Shows one retail item's lookup details: description, selected variant, detail text, price, image
 * and stock at the current store. The item is resolved synchronously from the id and unit of
 * measure arguments. Image, stock and price then load asynchronously, and each fills its views
 * when its call completes. The stock line opens a per-store inventory screen from the list kept by
 * LoadStock, and the sale button adds the item to the retail transaction and brings the POS screen
 * forward.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Activities.Base;
using Presentation.Activities.RetailHome;
using Presentation.Activities.RetailItemStock;
using Presentation.Activities.RetailPos;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;

namespace Presentation.Activities.RetailItemLookupDetail
{
	public class RetailItemLookupDetailFragment : PosFragment, View.IOnClickListener
	{
		private TransactionModel transactionModel;
		private RetailItemModel retailItemModel;
		private MelriVik.Omni.Domain.DataModel.Pos.Items.RetailItem retailItem;
		/// <summary>
		/// Set by LoadStock once the stock call returns a list; it stays null until then, and a
		/// stock tap does nothing while it is null.
		/// </summary>
		private List<InventoryResponse> inventories;

		private TextView pricePerUnit;
		private TextView itemStock;
		private Android.Widget.ImageView itemImage;

		public static RetailItemLookupDetailFragment NewInstance()
		{
			return new RetailItemLookupDetailFragment();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			retailItemModel = new RetailItemModel(Activity);

			retailItem = retailItemModel.GetRetailItemById(Arguments.GetString("RetailItemId"), Arguments.GetString("RetailItemUomId"));
			// An unknown item closes the screen; an empty View is still returned because
			// OnCreateView must hand the framework a view.
			if (retailItem is MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase.UnknownRetailItem)
			{
				Activity.Finish();
				return new View(Activity);
			}

			if (Arguments.ContainsKey("RetailItemVariantId"))
			{
				// FirstOrDefault yields null when no variant has the given id, and the variant
				// line is then hidden below.
				retailItem.SelectedVariant = retailItem.Variants.FirstOrDefault(x => x.Id == Arguments.GetString("RetailItemVariantId"));				
			}

			transactionModel = new TransactionModel(Activity);

			var view = ViewUtils.Inflate(inflater, Resource.Layout.RetailItemLookupDetail, null, true);

			view.FindViewById<TextView>(Resource.Id.item_desc).Text = retailItem.Description;
			
			TextView variantDescription = view.FindViewById<TextView>(Resource.Id.variant_desc);
			if (retailItem.SelectedVariant == null)
			{				
				variantDescription.Visibility = ViewStates.Gone;
			}
			else 
				variantDescription.Text = retailItem.SelectedVariant.ToString();

			view.FindViewById<TextView>(Resource.Id.info).Text = retailItem.Detail.Trim();
			pricePerUnit = view.FindViewById<TextView>(Resource.Id.price_per_unit);
			view.FindViewById<ColoredButton>(Resource.Id.btnsale).SetOnClickListener(this);


			itemImage = view.FindViewById<Android.Widget.ImageView>(Resource.Id.item_image);
			itemStock = view.FindViewById<TextView>(Resource.Id.item_stock);

			LoadImage();
			// Without a selected variant, the stock query is made with an empty variant id.
			var variantId = string.Empty;
			if(retailItem.SelectedVariant != null)
				variantId = retailItem.SelectedVariant.Id;
			LoadStock(variantId);
			LoadPriceCheck();
			
			itemStock.SetOnClickListener(this);


			return view;
		}

		private async void LoadImage()
		{
			int size = Resources.GetDimensionPixelSize(Resource.Dimension.lookup_item_image_size);
			var image = await retailItemModel.ImageGetByRetailItemId(retailItem.Id, new ImageSize(size, size));
			if (image != null)
				itemImage.SetImageBitmap(ImageUtils.DecodeImage(image.Image, true));
		}

		private async void LoadPriceCheck()
		{
			var price = await retailItemModel.ItemPriceCheck(retailItem);

			// A zero price shows as plain zero money with no unit. A nonzero price shows per unit
			// only when the item has a unit of measure, through the price_unit format string with
			// the rounded price and the unit's description.
			if (price == 0)
			{
				pricePerUnit.Text = new Money(0, AppData.TerminalGetCurrent(Activity).Store.Currency).RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
			}
			else if (retailItem.UnitOfMeasure == null)
			{
				pricePerUnit.Text = new Money(price, AppData.TerminalGetCurrent(Activity).Store.Currency).RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
			}
			else
			{
				pricePerUnit.Text = string.Format(Resources.GetString(Resource.String.price_unit),
                                                  new Money(price, AppData.TerminalGetCurrent(Activity).Store.Currency).RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity)), 
												  retailItem.UnitOfMeasure.Description);
			}
		}

		private async void LoadStock(string variantId)
		{
			var itemsInStock = await retailItemModel.RetailItemsInStockGet(retailItem.Id, variantId);
			if (itemsInStock != null)
			{
				inventories = itemsInStock;
				// Only the entry whose StoreId matches the current terminal's store drives the
				// label; the full list is still kept for the inventory screen.
				var currentItem = itemsInStock.FirstOrDefault(inv => inv.StoreId == AppData.TerminalGetCurrent(Activity).Store.Id);
				if (currentItem != null)
				{
					// A positive quantity shows the count in green; a zero or negative quantity,
					// or no entry for this store, shows the none text in red.
					if (currentItem.QtyActualInventory > 0)
					{
						itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.green)));
						itemStock.Text = string.Format(GetString(Resource.String.Stock_at_this_store), currentItem.QtyActualInventory);
					}
					else
					{
						itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
						itemStock.Text = Resources.GetString(Resource.String.Stock_at_this_store_none);
					}
				}
				else
				{
					itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
					itemStock.Text = Resources.GetString(Resource.String.Stock_at_this_store_none);
				}
			}
		}

		public void OnClick(View v)
		{
			if (v.Id == Resource.Id.item_stock)
			{
				// The inventory list travels to the stock screen as a JSON string extra,
				// serialized by the generic converter.
				if (inventories != null && inventories.Count > 0)
				{
					GenericJsonConverter<List<InventoryResponse>> converter = new GenericJsonConverter<List<InventoryResponse>>();
					var intent = new Intent();
					intent.SetClass(Activity, typeof(RetailItemStockActivity));
					intent.PutExtra("RetailItemDescription", retailItem.Description);
					intent.PutExtra("RetailItemInventory", converter.SerializeItem(inventories));
					StartActivity(intent);
				}				
			}
			else if (v.Id == Resource.Id.btnsale)
			{
				// With no open transaction, the home activity is started first, before the item is
				// added and the POS screen is started.
				if (AppData.Transaction == null)
				{
					Intent intentHome = new Intent();
					intentHome.SetClass(Activity, typeof(RetailHomeActivity));
					intentHome.AddFlags(ActivityFlags.ClearTop);
					intentHome.AddFlags(ActivityFlags.SingleTop);
					StartActivity(intentHome);
				}

				transactionModel.AddItemToRetailTransaction(retailItem, retailItem.SelectedVariant, 1m);
				Intent intentRetailPos= new Intent();
				intentRetailPos.SetClass(Activity, typeof(RetailPosActivity));
				// ClearTop removes activities above an existing POS instance, and SingleTop reuses
				// that instance instead of creating a new one.
				intentRetailPos.AddFlags(ActivityFlags.ClearTop);
				intentRetailPos.AddFlags(ActivityFlags.SingleTop);
				StartActivity(intentRetailPos);
			}
		}
	}
}
