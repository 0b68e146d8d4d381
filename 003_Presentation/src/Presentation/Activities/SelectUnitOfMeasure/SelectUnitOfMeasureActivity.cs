/*
 * Opens with the id of a retail item in the "RetailItemId" extra and lists that item's units of
 * measure. Each row shows the unit's description, or its id if none is found. Tapping a row
 * returns that unit's id under "RetailItemUomId" with an OK result and closes the screen; Home
 * closes it with no result set.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Models;

namespace Presentation.Activities.SelectUnitOfMeasure
{
    // Picks one of an item's units of measure and returns its id.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SelectUnitOfMeasureActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var retailItemModel = new RetailItemModel(this);
            // The caller must supply RetailItemId; the item is looked up from it, and its
            // description becomes the title.
            var item = retailItemModel.GetRetailItemById(Intent.Extras.GetString("RetailItemId"));
            Title = item.Description;

            var adapter = new ItemListAdapter<ItemUnitOfMeasure>(Resource.Layout.SelectItemUnitOfMeasureItem,
                (row, uom) => row.FindViewById<TextView>(Resource.Id.SelectItemUnitOfMeasureItemTitle).Text =
                    retailItemModel.UnitOfMeasureGetById(uom.Id)?.Description ?? uom.Id,
                uom =>
                {
                    var result = new Intent();
                    // The caller reads the chosen unit from this extra key.
                    result.PutExtra("RetailItemUomId", uom.Id);
                    SetResult(Result.Ok, result);
                    Finish();
                });
            adapter.SetItems(item.ItemUnitOfMeasures);

            var list = FindViewById<RecyclerView>(Resource.Id.SelectItemUomList);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.SelectItemUnitOfMeasureScreen);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
