/*
 * Shows one item's stock in every store. The item description and its inventory list are read from
 * the fragment arguments as a JSON string and deserialized. The list is reordered so the
 * terminal's own store comes first, and each row shows the quantity in green, or "not available"
 * in red.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Utils;
using Presentation.Utils.Utils;

namespace Presentation.Activities.RetailItemStock
{
    // The stock of an item in each store, this store first.
    public class RetailItemStockFragment : PosFragment
    {
        public static RetailItemStockFragment NewInstance()
        {
            return new RetailItemStockFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.RetailItemStockScreen, null);
            // The arguments must be present; both keys are read without a fallback.
            Activity.Title = Arguments.GetString("RetailItemDescription");

            var storeId = AppData.TerminalGetCurrent(Activity).Store.Id;
            // OrderBy is stable, so the terminal's store moves to the top and the other stores
            // keep the order they have in the JSON.
            var inventories = new GenericJsonConverter<List<InventoryResponse>>().DeserializeItem(Arguments.GetString("RetailItemInventory"))
                .OrderBy(x => x.StoreId == storeId ? 0 : 1).ToList();

            var adapter = new ItemListAdapter<InventoryResponse>(Resource.Layout.RetailItemStockItem, (row, inventory) =>
            {
                row.FindViewById<TextView>(Resource.Id.RetailItemStockItemTitle).Text = inventory.StoreId;
                var stock = row.FindViewById<TextView>(Resource.Id.RetailItemStockItemStock);
                // A quantity of zero or less counts as not available. G29 drops trailing zeros, so
                // 5.000 shows as 5.
                stock.Text = inventory.QtyActualInventory > 0
                    ? string.Format(GetString(Resource.String.Item_Stock_Short), inventory.QtyActualInventory.ToString("G29"))
                    : GetString(Resource.String.Item_Not_Available);
                stock.SetTextColor(new Color(ContextCompat.GetColor(Activity, inventory.QtyActualInventory > 0 ? Resource.Color.green : Resource.Color.red)));
            }, null);
            adapter.SetItems(inventories);

            var list = view.FindViewById<RecyclerView>(Resource.Id.RetailItemStockList);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);

            return view;
        }
    }
}
