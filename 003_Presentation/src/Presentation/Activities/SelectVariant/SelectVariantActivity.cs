/*
 * Lists the variants of an item named by id in the intent and acts on the one tapped. In
 * VariantLookup mode it returns the item and variant ids as an OK result; otherwise it adds the
 * item with that variant and the given quantity to the transaction. Either way the screen closes
 * after one choice.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Models;

namespace Presentation.Activities.SelectVariant
{
    // Picks a variant of an item: adds it to the transaction, or returns it to the item lookup.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SelectVariantActivity : PosActivity
    {
        public enum SelectVariantMode
        {
            AddToTransaction = 0,
            VariantLookup = 1
        }

        private RetailItem item;
        private SelectVariantMode mode;
        private decimal qty;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A missing VariantMode reads as 0, which is AddToTransaction.
            mode = (SelectVariantMode)Intent.Extras.GetInt("VariantMode");
            // Passed as a double; without it the quantity is 1.
            qty = Intent.Extras.ContainsKey("RetailItemQty") ? (decimal)Intent.Extras.GetDouble("RetailItemQty") : 1;
            item = new RetailItemModel(this).GetRetailItemById(Intent.Extras.GetString("RetailItemId"));
            Title = item.Description;

            // Each row shows the variant's ToString text; a tap calls VariantSelected.
            var adapter = new ItemListAdapter<VariantRegistration>(Resource.Layout.SelectVariantItem,
                (row, variant) => row.FindViewById<TextView>(Resource.Id.SelectVariantItemTitle).Text = variant.ToString(),
                VariantSelected);
            adapter.SetItems(item.Variants);

            var list = FindViewById<RecyclerView>(Resource.Id.SelectVariantList);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);
        }

        protected override void SetContentView()
        {
            // The layout holds the SelectVariantList that OnCreate looks up.
            SetContentView(Resource.Layout.SelectVariantScreen);
        }

        private void VariantSelected(VariantRegistration variant)
        {
            if (mode == SelectVariantMode.VariantLookup)
            {
                var result = new Intent();
                result.PutExtra("RetailItemId", item.Id);
                result.PutExtra("RetailItemVariantId", variant.Id);
                // The caller reads RetailItemId and RetailItemVariantId from this result.
                SetResult(Result.Ok, result);
            }
            else
            {
                new TransactionModel(this).AddItemToRetailTransaction(item, variant, qty);
            }
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Leaving by Home sets no result, so a lookup caller gets Android's cancelled
                // result.
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
