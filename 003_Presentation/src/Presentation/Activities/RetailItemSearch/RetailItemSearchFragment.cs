/*
 * Lists retail items for a search text and reacts to a chosen or scanned item in one of two modes.
 * In search mode, the item is added to the retail transaction with quantity 1 and the activity
 * closes. In lookup mode, the item's detail screen opens, going first through a variant picker
 * when the item has variants. Each search text is tried as an exact item barcode before a text
 * search. A camera scan from the options menu goes into the same barcode handling.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using MelriVik.Omni.Domain.DataModel.Pos.Barcodes;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using Presentation.Activities.Base;
using Presentation.Activities.RetailItemLookupDetail;
using Presentation.Activities.SelectVariant;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using ZXing.Mobile;

namespace Presentation.Activities.RetailItemSearch
{
	public class RetailItemSearchFragment : PosFragment, SearchView.IOnQueryTextListener, View.IOnClickListener, SearchView.IOnCloseListener
	{
		/// <summary>
		/// The numeric values are what the SearchMode argument stores as an int and is cast back
		/// from.
		/// </summary>
		public enum RetailItemSearchMode
		{
			ItemSearch = 0,
			ItemLookup = 1
		}

		/// <summary>
		/// Identifies the variant picker's result in OnActivityResult.
		/// </summary>
		private const int SelectVariantRequestCode = 0;

		private RecyclerView items;
		private RetailItemSearchAdapter adapter;
		private TransactionModel transactionModel;
		private RetailItemModel retailItemModel;
		private RetailItemModel itemModel;
		private SearchView searchKey;
		private RetailItemSearchMode mode;

		public override Color TabletBackgroundColor
		{
			get { return new Color(ContextCompat.GetColor(Activity, Resource.Color.white)); }
		}


		public static RetailItemSearchFragment NewInstance(bool hasBarcodeScanner, RetailItemSearchMode mode = RetailItemSearchMode.ItemSearch)
		{
			return new RetailItemSearchFragment { HasBarcodeScanner = hasBarcodeScanner, mode = mode };
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;
			HasBarcodeScanner = true;

			// A SearchMode argument overrides the mode set by NewInstance.
			if (Arguments != null)
			{
				if (Arguments.ContainsKey("SearchMode"))
					mode = (RetailItemSearchMode)Arguments.GetInt("SearchMode");
			}

			if(mode == RetailItemSearchMode.ItemLookup)
				Activity.SetTitle(Resource.String.LookupItemScreenTitle);
			else
				Activity.SetTitle(Resource.String.SearchItemScreenTitle);
			



			var view = ViewUtils.Inflate(inflater, Resource.Layout.RetailItemSearch, null, true);

			itemModel = new RetailItemModel(Activity);
			transactionModel = new TransactionModel(Activity);
			retailItemModel = new RetailItemModel(Activity);

			items = view.FindViewById<RecyclerView>(Resource.Id.items);
			adapter = new RetailItemSearchAdapter(Activity, item =>
				{
					if (mode == RetailItemSearchMode.ItemSearch)
					{
						transactionModel.AddItemToRetailTransaction(item, 1);
						Activity.Finish();
					}
					else if (mode == RetailItemSearchMode.ItemLookup)
					{
						LookupItemSelected(item.Id);
					}
				});
			items.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			items.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_item_offset)));
			items.HasFixedSize = true;
			items.SetAdapter(adapter);
			// An empty key loads the list shown before anything is typed.
			LoadSearch("");

			searchKey = view.FindViewById<SearchView>(Resource.Id.search_key);
			searchKey.SetIconifiedByDefault(false);
			searchKey.SetOnQueryTextListener(this);
			searchKey.SetOnSearchClickListener(this);
			searchKey.SetOnCloseListener(this);

			return view;
		}

		private void LookupItemSelected(string itemId)
		{
			// Items with variants go through SelectVariantActivity for a result; other items open
			// the detail screen directly with an empty variant id.
			if (retailItemModel.RetailItemHasVariant(itemId))
			{
				var intent = new Intent();
				intent.SetClass(Activity, typeof(SelectVariantActivity));
				intent.PutExtra("RetailItemId", itemId);
				intent.PutExtra("VariantMode", (int)SelectVariantActivity.SelectVariantMode.VariantLookup);
				StartActivityForResult(intent, SelectVariantRequestCode);
			}
			else
				LookupVariantItemSelected(itemId, string.Empty);
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			if (resultCode == (int)Result.Ok)
			{
				// The picker returns the item and variant ids as extras, which are forwarded to
				// the detail screen.
				if (requestCode == SelectVariantRequestCode)
				{
					var itemId = data.Extras.GetString("RetailItemId");
					var variantId = data.Extras.GetString("RetailItemVariantId");
					LookupVariantItemSelected(itemId, variantId);
				}
			}			
		}

		private void LookupVariantItemSelected(string itemId, string variantId, string uomId = "")
		{
			var intent = new Intent();
			intent.SetClass(Activity, typeof (RetailItemLookupDetailActivity));
			// These keys are the ones RetailItemLookupDetailFragment reads from its arguments; the
			// variant and unit of measure keys are always put, with empty strings by default.
			intent.PutExtra("RetailItemId", itemId);
			intent.PutExtra("RetailItemVariantId", variantId);
			intent.PutExtra("RetailItemUomId", uomId);
			StartActivity(intent);
		}

		private async void LoadSearch(string searchKey)
		{
			// A text that resolves to a known item as a barcode is handled like a scanned item
			// barcode, and the text search is skipped.
			var barCode = await itemModel.GetRetailItemByBarcode(searchKey, false);
			if (barCode != null && barCode.RetailItem != null && !(barCode.RetailItem is UnknownRetailItem))
			{
				HandleBarcodeScanned(searchKey, BarcodeType.ITEMBARCODE);
				return;
			}

			var list = await itemModel.RetailItemSearch(searchKey);
			if (list != null)
			{
				adapter.SetItems(list);
			}
		}

		public bool OnQueryTextChange(string newText)
		{
			// Clearing the text restores the unfiltered list.
			if (string.IsNullOrEmpty(newText))
				LoadSearch("");
			// Text ending in a newline is treated as a complete barcode: "12345\n" is trimmed to
			// "12345" and handled as an item barcode, and returning true marks the change as
			// handled.
			if (newText.EndsWith("\n"))
			{
				string search = newText.TrimEnd('\n');
				HandleBarcodeScanned(search, BarcodeType.ITEMBARCODE);

				return true;
			}
			return false;
		}

		public bool OnQueryTextSubmit(string query)
		{
			searchKey.ClearFocus();
			LoadSearch(query);
			// Returning false leaves the SearchView's default submit behaviour in place.
			return false;
		}

		public void OnClick(View v)
		{
		}

		public bool OnClose()
		{
			LoadSearch("");
			// Returning false lets the SearchView carry on with its normal close handling after
			// the list is reset.
			return false;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			inflater.Inflate(Resource.Menu.camera_scanner, menu);
		}

		protected override async void BarcodeScanned(string code, BarcodeType type)
		{
			if (mode == RetailItemSearchMode.ItemSearch)
			{
				// The add is awaited, so the activity closes only after it completes.
				await retailItemModel.AddItemToTransactionByItemBarcode(code, 1);
				Activity.Finish();
			}
			else if (mode == RetailItemSearchMode.ItemLookup)
			{
				var barCode = await retailItemModel.GetRetailItemByBarcode(code);
				var variantId = string.Empty;
				// The variant and unit of measure ids are passed on so the detail screen shows the
				// scanned form of the item.
				if(barCode?.RetailItem.SelectedVariant != null)
					variantId = barCode.RetailItem.SelectedVariant.Id;
				LookupVariantItemSelected(barCode?.RetailItem.Id, variantId, barCode?.RetailItem.UnitOfMeasure?.Id);
			}
		}


        async void ScanBarcode()
        {
            var options = new MobileBarcodeScanningOptions();            
            options.PossibleFormats = CameraBarcodeScannerUtils.GetSupportedBarcodeFormats();
            // The scanner is initialized with the application before an instance is created and
            // scanning starts.
            MobileBarcodeScanner.Initialize(Activity.Application);

            var scanner = new MobileBarcodeScanner();
            var result = await scanner.Scan(options);
            // A null result or empty text is ignored.
            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                HandleBarcodeScanned (result.Text, CameraBarcodeScannerUtils.BarcodeFormatToBarcodeType(result.BarcodeFormat));
            }
        }

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			int id = item.ItemId;
			// The scan item comes from the camera_scanner menu inflated in OnCreateOptionsMenu,
			// which is called because HasOptionsMenu is set.
			if(id == Resource.Id.scan)
				ScanBarcode();

			return base.OnOptionsItemSelected(item);
		}
	}
}
