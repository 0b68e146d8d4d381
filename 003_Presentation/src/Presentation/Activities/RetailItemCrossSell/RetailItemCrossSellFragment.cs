/*
 * Shows the items cross-sold with one retail item, loaded for the current terminal's store, and
 * adds a tapped item to the transaction with quantity 1. While resumed, the fragment observes the
 * host activity's broadcasts. When the item-added broadcast arrives, it returns the newest sale
 * line's number to the caller as an OK result and closes the activity. The item id and the screen
 * title come from the arguments the activity copies from its intent.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;

namespace Presentation.Activities.RetailItemCrossSell
{
	public class RetailItemCrossSellFragment : PosFragment, IBroadcastObserver
	{
		private RecyclerView items;
		private RetailItemCrossSellAdapter adapter;
		private TransactionModel transactionModel;
		private RetailItemModel retailItemModel;
		private RetailItemModel itemModel;

		public override Color TabletBackgroundColor
		{
			get { return new Color(ContextCompat.GetColor(Activity, Resource.Color.white)); }
		}


		public static RetailItemCrossSellFragment NewInstance()
		{
			return new RetailItemCrossSellFragment();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;

			var itemid = Arguments.GetString("RetailItemId");
			Activity.Title = Arguments.GetString("RetailItemDescription");

			var view = ViewUtils.Inflate(inflater, Resource.Layout.RetailItemCrossSell, null, true);

			itemModel = new RetailItemModel(Activity);
			transactionModel = new TransactionModel(Activity);
			retailItemModel = new RetailItemModel(Activity);

			items = view.FindViewById<RecyclerView>(Resource.Id.items);
			// The tap only adds the item; closing the screen waits for the item-added broadcast
			// handled in BroadcastReceived.
			adapter = new RetailItemCrossSellAdapter(item =>
				{
					transactionModel.AddItemToRetailTransaction(item, 1);
				});
			items.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			items.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_item_offset)));
			items.HasFixedSize = true;
			items.SetAdapter(adapter);

			LoadCrossSell(AppData.TerminalGetCurrent(Activity).Store.Id, itemid);

			return view;
		}

		private async void LoadCrossSell(string storeId, string itemId)
		{
			var list = await itemModel.GetCrossSellItems(storeId, itemId);
			// A null list leaves the adapter with whatever items it already holds.
			if (list != null)
			{
				adapter.SetItems(list);
			}
		}

		public override void OnResume()
		{
			base.OnResume();
			// The fragment is registered only between OnResume and OnPause, so broadcasts arriving
			// while it is paused are not handled here.
			if (Activity is PosActivity)
				((PosActivity)Activity).AddObserver(this);
		}

		public override void OnPause()
		{
			if (Activity is PosActivity)
				((PosActivity)Activity).RemoveObserver(this);

			base.OnPause();
		}

		public void BroadcastReceived(Intent intent)
		{
			if(intent.Action == "Com.Melrivik.Omni.Pos.RetailItemAddedToTransaction")
			{
				var returnIntent = new Intent();
				// The added item is taken to be the last sale line: with three lines, the index is
				// 3 - 1 = 2.
				returnIntent.PutExtra("SaleLineId", AppData.Transaction.SaleLines[AppData.Transaction.NumberOfSaleLines-1].LineNumber);
				Activity.SetResult(Result.Ok, returnIntent);

				Activity.Finish();
			}
		}
	}
}
