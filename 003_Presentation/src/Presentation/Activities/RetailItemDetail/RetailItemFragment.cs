/*
 * Shows and edits one sale line of the current POS transaction: item name, variant, price,
 * quantity, total, discount, unit of measure, image and stock in the current store. OnCreateView
 * binds the views and reads the line number from the "SaleLineId" argument. OnResume registers
 * with the host PosActivity for broadcasts and calls UpdateSaleLine, which re-reads the line from
 * AppData.Transaction and redraws it through LoadSaleLine and Update. Taps and popup choices
 * either call TransactionModel directly or open NumpadActivity or SelectUnitOfMeasureActivity with
 * a request code, and OnActivityResult matches that code to apply the entered value and redraw.
 * Image and stock load asynchronously and fill their views when the requests complete.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using Presentation.Activities.Base;
using Presentation.Activities.Numpad;
using Presentation.Activities.RetailItemCrossSell;
using Presentation.Activities.RetailItemStock;
using Presentation.Activities.RetailPos;
using Presentation.Activities.SelectUnitOfMeasure;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;

namespace Presentation.Activities.RetailItemDetail
{
    public class RetailItemFragment : PosFragment, View.IOnClickListener, IBroadcastObserver, PopupMenu.IOnMenuItemClickListener
    {
        /// <summary>
        /// Request codes for StartActivityForResult; each must stay distinct because
        /// OnActivityResult chooses the action to apply solely by this value.
        /// </summary>
        private const int OverrideQtyRequestCode = 0;
        private const int OverridePriceRequestCode = 1;
        private const int LineDiscountAmountRequestCode = 2;
        private const int LineDiscountPercentageRequestCode = 3;
        private const int SelectUomRequestCode = 10;
        private TransactionModel transactionModel;
        private RetailItemModel retailItemModel;
        private HintModel hintModel;
        /// <summary>
        /// Line number of the sale line on screen, looked up again in AppData.Transaction on each
        /// refresh; saleLine holds the object found, which every button and numpad result acts on.
        /// </summary>
        private int saleLineNo;
        private SaleLine saleLine;
        /// <summary>
        /// Last stock result from LoadStock; it stays null until that request completes, and the
        /// stock tap does nothing until it holds at least one entry.
        /// </summary>
        private List<InventoryResponse> inventories;
        /// <summary>
        /// Number of sale lines seen so far; UpdateSaleLine compares the transaction against it to
        /// notice that a line was added and switch to that line.
        /// </summary>
        private int saleLineCount;

        private ColoredButton voidButton, discountButton, decreaseButton, increaseButton;
        private TextView retailItemName, qty, total, pricePerUnit;
        private ImageView itemImage;
        private TextView itemUOM, itemDiscount, itemStock;
        private ImageView crossSell;
        private TextView retailItemDetail, variant;

        /// <summary>
        /// The caller must also set Arguments with "SaleLineId", which OnCreateView reads to choose
        /// the line to show.
        /// </summary>
        public static RetailItemFragment NewInstance(bool hasBarcodeScanner)
        {
            return new RetailItemFragment { HasBarcodeScanner = hasBarcodeScanner };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            transactionModel = new TransactionModel(Activity);
            retailItemModel = new RetailItemModel(Activity);
            hintModel = new HintModel(Activity);
            // Snapshot taken at view creation, so UpdateSaleLine switches lines only when lines
            // are added after this point.
            saleLineCount = AppData.Transaction.NumberOfSaleLines;

            HasOptionsMenu = true; // Display overflow item menu

            View view = ViewUtils.Inflate(inflater, Resource.Layout.Retail_Item_Detail, null);

            // On tablets the layout's total container is hidden. On other devices PosTotalFragment
            // is placed in it only on first creation, because after recreation the child fragment
            // manager restores the earlier instance itself.
            if (Activity is PosActivity && (Activity as PosActivity).IsTablet)
            {
                view.FindViewById(Resource.Id.FragmentPOSTotal).Visibility = ViewStates.Gone; // total fragment is included in portrait layout
            }
            else if (savedInstanceState == null)
            {
                var totalTransaction = ChildFragmentManager.BeginTransaction();
                totalTransaction.Replace(Resource.Id.FragmentPOSTotal, PosTotalFragment.NewInstance());
                totalTransaction.Commit();
            }


            // Chooses the line shown at start; UpdateSaleLine may later move to a newly added
            // line.
            saleLineNo = Arguments.GetInt("SaleLineId");
            saleLine = AppData.Transaction.GetSaleLine(saleLineNo);

            retailItemName = view.FindViewById<TextView>(Resource.Id.retail_item_name);
            variant = view.FindViewById<TextView>(Resource.Id.retail_item_variant);
            retailItemDetail = view.FindViewById<TextView>(Resource.Id.retail_item_detail);
            qty = view.FindViewById<TextView>(Resource.Id.qty);
            total = view.FindViewById<TextView>(Resource.Id.total);
            pricePerUnit = view.FindViewById<TextView>(Resource.Id.pricePerUnit);

            decreaseButton = view.FindViewById<ColoredButton>(Resource.Id.decrease);
            increaseButton = view.FindViewById<ColoredButton>(Resource.Id.increase);
            discountButton = view.FindViewById<ColoredButton>(Resource.Id.discount);
            voidButton = view.FindViewById<ColoredButton>(Resource.Id.voidline);
            decreaseButton.SetOnClickListener(this);
            increaseButton.SetOnClickListener(this);
            discountButton.SetOnClickListener(this);
            voidButton.SetOnClickListener(this);

            crossSell = view.FindViewById<ImageView>(Resource.Id.crossselling);
            crossSell.SetOnClickListener(this);
            Drawable d = DrawableCompat.Wrap(crossSell.Drawable);
            DrawableCompat.SetTint(d, new Color(ContextCompat.GetColor(Activity, Resource.Color.colorPrimary)));

            itemImage = view.FindViewById<ImageView>(Resource.Id.item_image);
            itemUOM = view.FindViewById<TextView>(Resource.Id.item_uom);
            itemDiscount = view.FindViewById<TextView>(Resource.Id.item_discount);
            itemStock = view.FindViewById<TextView>(Resource.Id.item_stock);
            // Quantity, unit price, unit of measure and stock views are tappable too; OnClick
            // routes them by view id to the numpad, the unit picker or the stock screen.
            qty.SetOnClickListener(this);
            pricePerUnit.SetOnClickListener(this);
            itemUOM.SetOnClickListener(this);
            itemStock.SetOnClickListener(this);

            return view;
        }

        // broadcast from service - update view now
        private void UpdateSaleLine()
        {
            // When the transaction grew since the last check, the fragment follows the newest
            // line. For example, with saleLineCount 3 and now 4 lines, saleLineNo becomes
            // SaleLines[3].LineNumber, so a scanned item shows here right after it is added.
            // Otherwise the same line number is looked up again.
            if (AppData.Transaction.NumberOfSaleLines > saleLineCount)
            {
                saleLineCount = AppData.Transaction.NumberOfSaleLines;
                saleLineNo = AppData.Transaction.SaleLines[saleLineCount - 1].LineNumber;  // keep track of the last added sale line                
            }
            // Re-fetched on each refresh rather than kept, so LoadSaleLine always draws from the
            // transaction's current line object.
            saleLine = AppData.Transaction.GetSaleLine(saleLineNo);

            LoadSaleLine();

            // see if there is a stock hint to show on Sales screen, else check if there is a quantity hint
            if (!hintModel.ShowHint(Activity, Hint.HintTypes.SalesStock, itemStock, Resource.String.Commerce_Hints_SalesStock_ParentItemId, Resource.String.Commerce_Hints_SalesStock_Key, false))
            {
                // Tried only when the stock hint call returns false, so the quantity hint never
                // competes with a shown stock hint.
                hintModel.ShowHint(Activity, Hint.HintTypes.SalesQuantityOver, qty, Resource.String.Commerce_Hints_SalesQtyOver_ParentItemId, Resource.String.Commerce_Hints_SalesQtyOver_Key, false);
            }
        }

        private void LoadSaleLine()
        {
            // Redraws the whole line: text and variant, cross-sell icon, quantity colour, then
            // Update for price, totals and buttons, then restarts the image and stock requests.
            // The casts to RetailItem require the line's item to be a RetailItem.
            retailItemName.Text = saleLine.Item.Description;
            
            retailItemDetail.Text = saleLine.Item.Detail.Trim();
            // The variant row appears only when a variant is selected, showing that variant's
            // ToString.
            if ((saleLine.Item as RetailItem).SelectedVariant == null)
            {
                variant.Visibility = ViewStates.Gone;
            }
            else
            {
                variant.Visibility = ViewStates.Visible;
                variant.Text = (saleLine.Item as RetailItem).SelectedVariant.ToString();
            }

            bool crossSellExists = (saleLine.Item as RetailItem).CrossSellingExists;          
            if (!crossSellExists)
            {
                crossSell.Visibility = ViewStates.Gone;
            }
            else
            {
                crossSell.Visibility = ViewStates.Visible;
            }

            // Return lines get a red quantity, matching the "-" prefix that Update adds to the
            // quantity text.
            if (saleLine.IsReturnLine)
            {
                qty.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
            }
            else
            {
                qty.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.sell_reg)));
            }

            Update();

            // Old image and stock text are cleared first because the new requests finish later,
            // and LoadStock leaves the text empty when no stock data comes back.
            ImageUtils.ClearImageView(itemImage);
            itemStock.Text = string.Empty;
            LoadImage();

            string variantId = "";   // If a variant item, get the stock for one specific variant only
            if ((saleLine.Item as RetailItem).SelectedVariant != null)
            {
                variantId = (saleLine.Item as RetailItem).SelectedVariant.Id;
            }
            LoadStock(variantId);

        }

       

        public override void OnResume()
        {
            // Observer registration is tied to OnResume and OnPause, so broadcasts redraw the view
            // only while the fragment is resumed; the direct UpdateSaleLine call catches up on
            // changes made while it was paused.
            base.OnResume();
            if (Activity is PosActivity)
            {
                (Activity as PosActivity).AddObserver(this);
            }
            UpdateSaleLine();
        }

        public override void OnPause()
        {
            // Pairs with AddObserver in OnResume so a paused fragment receives no refresh
            // broadcasts.
            if (Activity is PosActivity)
            {
                (Activity as PosActivity).RemoveObserver(this);
            }
            base.OnPause();
        }

        /// <summary>
        /// Being async void, callers do not wait for it. The image is set when
        /// ImageGetByRetailItemId returns, and a null result leaves the cleared view empty. The
        /// request asks for a square image whose side is the retail_main_image_width dimension in
        /// pixels.
        /// </summary>
        private async void LoadImage()
        {
            var imageSize = Resources.GetDimensionPixelSize(Resource.Dimension.retail_main_image_width);

            var image = await retailItemModel.ImageGetByRetailItemId(saleLine.Item.Id, new MelriVik.Omni.Domain.DataModel.Base.Retail.ImageSize(imageSize, imageSize));
            if (image != null)
            {
                itemImage.SetImageBitmap(ImageUtils.DecodeImage(image.Image, preferQuality: true));
            }
        }

        private async void LoadStock(string variantId)
        {
            // Stock comes back per store; the whole list is kept for the stock screen opened from
            // OnClick.
            inventories = await retailItemModel.RetailItemsInStockGet(saleLine.Item.Id, variantId);
            if (inventories != null)
            {
                // Picks the entry whose StoreId matches the current terminal's store. With 5 in
                // stock there, the text is green Item_Stock_Short filled with 5. With 0 or less,
                // or no entry for this store, it is red Item_Not_Available. A null list leaves the
                // text empty.
                InventoryResponse currentStore = inventories.FirstOrDefault(inv => inv.StoreId == AppData.TerminalGetCurrent(Activity).Store.Id);    // see if there is a current store in the list of stores
                if (currentStore != null)
                {
                    if (currentStore.QtyActualInventory > 0)
                    {
                        itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.green)));
                        itemStock.Text = string.Format(GetString(Resource.String.Item_Stock_Short), currentStore.QtyActualInventory);
                    }
                    else
                    {
                        itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
                        itemStock.Text = Resources.GetString(Resource.String.Item_Not_Available);
                    }
                }
                else
                {
                    itemStock.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
                    itemStock.Text = Resources.GetString(Resource.String.Item_Not_Available);
                }
            }
        }

        public void BroadcastReceived(Intent intent)
        {
            // Both actions cause the same full refresh; any other action is ignored.
            switch (intent.Action)
            {
                case "Com.Melrivik.Omni.Pos.TransactionUpdated":
                case "Com.Melrivik.Omni.Pos.RetailItemAddedToTransaction":
                    UpdateSaleLine();
                    break;
            }
        }

        /// <summary>
        /// Refreshes price, total, quantity, discount and unit-of-measure views and the enabled
        /// state of the buttons from saleLine without touching image or stock, so OnActivityResult
        /// can call it directly after each edit.
        /// </summary>
        private void Update()
        {
            // per unit price on top
            if (saleLine.Item.UnitOfMeasure == null)
            {
                // Without a unit of measure only the rounded price with tax is shown; otherwise
                // Item_Per_UOM combines that price with the unit's description.
                pricePerUnit.Text = saleLine.UnitPriceWithTax.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
            }
            else
            {
                pricePerUnit.Text = string.Format(Resources.GetString(Resource.String.Item_Per_UOM), saleLine.UnitPriceWithTax.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity)), saleLine.Item.UnitOfMeasure.Description);
            }

            // A voided line shows the void label instead of its amount, the void button switches
            // to reinstate, and quantity steps are disabled; the discount button is set further
            // down.
            if (saleLine.Voided)
            {
                voidButton.Text = Resources.GetString(Resource.String.void_reinstate);
                total.Text = Resources.GetString(Resource.String.void_display);
                total.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
                decreaseButton.Enabled = false;
                increaseButton.Enabled = false;
            }
            else
            {
                voidButton.Text = Resources.GetString(Resource.String.void_line);
                total.Text = saleLine.GrossAmount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
                total.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.sell_reg)));
                decreaseButton.Enabled = true;
                increaseButton.Enabled = true;
            }

            if (saleLine.IsReturnLine)
            {
                // Return lines show a negative quantity by prefixing "-": a quantity of 2 becomes
                // "-2" inside the Item_Qty format.
                qty.Text = string.Format(Resources.GetString(Resource.String.Item_Qty), "-" + saleLine.Quantity);
            }
            else
            {
                qty.Text = string.Format(Resources.GetString(Resource.String.Item_Qty), saleLine.Quantity);
            }

            // grey out discount button - not possible to add discounts to return-sale lines
            if (saleLine.Voided || saleLine.IsReturnLine)
            {
                // Runs after the void block, so this decides the final colour of total: red for
                // voided or return lines, the regular colour otherwise.
                total.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.red)));
                discountButton.Enabled = false;
            }
            else
            {
                total.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.sell_reg)));
                discountButton.Enabled = true;
            }

            // The unit label is shown only when the item has a non-empty unit list and a current
            // unit whose Id is found in that list; the label shows that Id.
            if (saleLine.Item.ItemUnitOfMeasures == null || saleLine.Item.UnitOfMeasure == null || saleLine.Item.ItemUnitOfMeasures.Count == 0)
            {
                itemUOM.Visibility = ViewStates.Gone;
            }
            else
            {
                var current = saleLine.Item.ItemUnitOfMeasures.FirstOrDefault(x => x.Id == saleLine.Item.UnitOfMeasure.Id);
                if (current == null)
                {
                    itemUOM.Visibility = ViewStates.Gone;
                }
                else
                {
                    itemUOM.Text = current.Id;
                    itemUOM.Visibility = ViewStates.Visible;
                }
            }

            // The discount row appears only for a positive line discount amount, whichever way the
            // discount was entered.
            if (saleLine.LineDiscount.Amount.Value > 0)
            {
                itemDiscount.Text = string.Format(GetString(Resource.String.Item_Discount), saleLine.LineDiscount.Amount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity)));
                itemDiscount.Visibility = ViewStates.Visible;
            }
            else
            {
                itemDiscount.Text = string.Empty;
                itemDiscount.Visibility = ViewStates.Gone;
            }
        }

        protected override async void BarcodeScanned(string code, BarcodeType type)
        {
            // Adds the scanned item to the transaction; this screen switches to the new line if a
            // TransactionUpdated or RetailItemAddedToTransaction broadcast follows and
            // UpdateSaleLine sees the line count has grown.
            await retailItemModel.AddItemToTransactionByItemBarcode(code);
        }


        public void OnClick(View v)
        {
            // Every tap acts on the saleLine loaded at the last refresh. Void, decrease and
            // increase go straight to TransactionModel; the other cases open another screen, some
            // for a result handled in OnActivityResult.
            switch (v.Id)
            {
                case Resource.Id.crossselling:
                    var crossSellIntent = new Intent();
                    crossSellIntent.SetClass(Activity, typeof(RetailItemCrossSellActivity));
                    crossSellIntent.PutExtra("RetailItemId", saleLine.Item.Id);
                    crossSellIntent.PutExtra("RetailItemDescription", saleLine.Item.Description);
                    StartActivity(crossSellIntent);
                    break;
                case Resource.Id.voidline:
                    transactionModel.VoidSaleLine(saleLine);
                    break;
                case Resource.Id.decrease:
                    transactionModel.DecreaseSaleLineQty(saleLine);
                    break;
                case Resource.Id.increase:
                    transactionModel.IncreaseSaleLineQty(saleLine);
                    break;
                case Resource.Id.discount:
                    ShowDiscountPopup(v);
                    break;
                case Resource.Id.item_uom:
                    {
                        var uomIntent = new Intent();
                        uomIntent.SetClass(Activity, typeof(SelectUnitOfMeasureActivity));
                        uomIntent.PutExtra("RetailItemId", saleLine.Item.Id);
                        // The chosen unit's Id comes back as "RetailItemUomId" under
                        // SelectUomRequestCode.
                        StartActivityForResult(uomIntent, SelectUomRequestCode);
                    }
                    break;
                case Resource.Id.qty:
                    var overrideQtyIntent = new Intent();
                    overrideQtyIntent.SetClass(Activity, typeof(NumpadActivity));
                    overrideQtyIntent.PutExtra("NumpadMode", (int)NumpadMode.Quantity);
                    overrideQtyIntent.PutExtra("NumpadTitle", Resources.GetString(Resource.String.item_qty_override));
                    overrideQtyIntent.PutExtra("NumpadPrompt", Resources.GetString(Resource.String.item_new_qty));
                    // Passes 10000 as the NumpadMax extra and the current quantity as the starting
                    // value, both as strings.
                    overrideQtyIntent.PutExtra("NumpadMax", 10000.ToString());
                    overrideQtyIntent.PutExtra("NumpadDefaultAmount", saleLine.Quantity.ToString());
                    StartActivityForResult(overrideQtyIntent, OverrideQtyRequestCode);
                    break;
                case Resource.Id.pricePerUnit:
                    var overridePriceIntent = new Intent();
                    overridePriceIntent.SetClass(Activity, typeof(NumpadActivity));
                    overridePriceIntent.PutExtra("NumpadMode", (int)NumpadMode.Money);
                    overridePriceIntent.PutExtra("NumpadTitle", Resources.GetString(Resource.String.item_price_override));
                    overridePriceIntent.PutExtra("NumpadPrompt", Resources.GetString(Resource.String.item_new_price));
                    // The starting value is the unit price with tax, the same price shown in
                    // pricePerUnit.
                    overridePriceIntent.PutExtra("NumpadDefaultAmount", saleLine.UnitPriceWithTax.Value.ToString());
                    StartActivityForResult(overridePriceIntent, OverridePriceRequestCode);
                    break;
                case Resource.Id.item_stock:
                    // Does nothing until LoadStock has returned at least one store; the whole list
                    // is passed to the stock screen as JSON.
                    if (inventories != null && inventories.Count > 0)
                    {
                        var jsonConverter = new GenericJsonConverter<List<InventoryResponse>>();

                        var stockIntent = new Intent();
                        stockIntent.SetClass(Activity, typeof(RetailItemStockActivity));
                        stockIntent.PutExtra("RetailItemDescription", saleLine.Item.Description);
                        stockIntent.PutExtra("RetailItemInventory", jsonConverter.SerializeItem(inventories));
                        StartActivity(stockIntent);
                    }
                    break;
            }
        }

        private void ShowDiscountPopup(View v)
        {
            // The popup's choices come back through OnMenuItemClick, since this fragment is set as
            // its listener.
            PopupMenu popup = new PopupMenu(Activity, v);
            popup.SetOnMenuItemClickListener(this);
            popup.Inflate(Resource.Menu.line_discount_menu);
            popup.Show();
        }
        
        public bool OnMenuItemClick(IMenuItem item)               // Line discount options
        {
            switch (item.ItemId)
            {
                case Resource.Id.line_discount_amount:
                    var discountAmountIntent = new Intent();
                    discountAmountIntent.SetClass(Activity, typeof(NumpadActivity));

                    // The numpad is prefilled only when the line already has a positive discount
                    // entered as an amount; a percentage discount is not carried into the amount
                    // prompt, and the percentage case below mirrors this.
                    if (saleLine.LineDiscount != null && saleLine.LineDiscount.EntryType == DiscountEntryType.DiscountAmount && saleLine.LineDiscount.Amount.Value > 0)
                    {
                        discountAmountIntent.PutExtra("NumpadDefaultAmount", saleLine.LineDiscount.Amount.Value.ToString());
                    }

                    discountAmountIntent.PutExtra("NumpadMode", (int)NumpadMode.Money);
                    discountAmountIntent.PutExtra("NumpadTitle", Resources.GetString(Resource.String.dialog_line_discount_amt));
                    discountAmountIntent.PutExtra("NumpadPrompt", Resources.GetString(Resource.String.prompt_enter_line_discount_amt));
                    StartActivityForResult(discountAmountIntent, LineDiscountAmountRequestCode);
                    break;
                case Resource.Id.line_discount_percentage:
                    var discountPercentageIntent = new Intent();
                    discountPercentageIntent.SetClass(Activity, typeof(NumpadActivity));

                    if (saleLine.LineDiscount != null && saleLine.LineDiscount.EntryType == DiscountEntryType.DiscountPercent && saleLine.LineDiscount.Percentage > 0)
                    {
                        discountPercentageIntent.PutExtra("NumpadDefaultAmount", saleLine.LineDiscount.Percentage.ToString());
                    }

                    discountPercentageIntent.PutExtra("NumpadMode", (int)NumpadMode.Percent);
                    discountPercentageIntent.PutExtra("NumpadTitle", Resources.GetString(Resource.String.dialog_line_discount_perc));
                    discountPercentageIntent.PutExtra("NumpadPrompt", Resources.GetString(Resource.String.prompt_enter_line_discount_perc));
                    StartActivityForResult(discountPercentageIntent, LineDiscountPercentageRequestCode);
                    break;
            }
            return false;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Any result other than Ok is ignored and the line stays unchanged.
            if (resultCode == (int)Result.Ok)
            {
                switch (requestCode)
                {
                    case OverrideQtyRequestCode:
                        decimal qty;
                        // If the text does not parse, TryParse sets the value to 0 and that 0 is
                        // still passed on; the same holds for the price and both discounts. Update
                        // then redraws at once instead of waiting for a broadcast.
                        decimal.TryParse(data.Extras.GetString("NumpadResult"), out qty);
                        transactionModel.OverrideSaleLineQty(saleLine, qty);
                        Update();
                        break;
                    case OverridePriceRequestCode:
                        decimal priceValue;
                        decimal.TryParse(data.Extras.GetString("NumpadResult"), out priceValue);
                        transactionModel.OverrideSaleLinePrice(saleLine, priceValue);
                        Update();
                        break;
                    case LineDiscountAmountRequestCode:
                        decimal lineDiscountAmount;
                        decimal.TryParse(data.Extras.GetString("NumpadResult"), out lineDiscountAmount);
                        transactionModel.LineDiscountAmount(saleLine, lineDiscountAmount);
                        Update();
                        break;
                    case LineDiscountPercentageRequestCode:
                        decimal lineDiscountPercentage;
                        decimal.TryParse(data.Extras.GetString("NumpadResult"), out lineDiscountPercentage);
                        transactionModel.LineDiscountPercentage(saleLine, lineDiscountPercentage);
                        Update();
                        break;
                    case SelectUomRequestCode:
                        var RetailItemUomId = data.Extras.GetString("RetailItemUomId");
                        // The view changes only when the Id resolves to a unit; the unit is set on
                        // the line's item directly, not through TransactionModel.
                        var unitOfMeasure = retailItemModel.UnitOfMeasureGetById(RetailItemUomId);
                        if (unitOfMeasure != null)
                        {
                            saleLine.Item.UnitOfMeasure = unitOfMeasure;
                            Update();
                        }
                        break;

                }
            }
        }
    }
}
