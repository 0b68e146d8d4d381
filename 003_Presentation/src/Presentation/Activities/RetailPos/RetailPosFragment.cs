/*
 * Shows the current sale as a list and lets the cashier add to it. Input comes from hardware or
 * camera barcodes, from QR codes carrying several barcodes or a loyalty card, and from menu
 * shortcuts to search, the PLU menu and the customer or loyalty contact. It reads and writes the
 * shared AppData.Transaction through the transaction, item, contact and customer models. While
 * resumed it is registered as a broadcast observer on the host activity, so transaction updates
 * redraw the list and the return-mode banner. Detail screens open through
 * RetailPosActivity.StartActivity, which lets tablets show them in the detail pane.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Retail.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Barcodes;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members.SpecialCase;
using Presentation.Activities.Base;
using Presentation.Activities.Customer;
using Presentation.Activities.LoyaltyContact;
using Presentation.Activities.LoyaltyOrCustomer;
using Presentation.Activities.PluMenu;
using Presentation.Activities.RetailItemDetail;
using Presentation.Activities.RetailItemSearch;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using ZXing.Mobile;
using Infrastructure.ExternalAccessory.BarcodeScanner;

namespace Presentation.Activities.RetailPos
{
    public class RetailPosFragment : PosFragment, IBroadcastObserver, SwipeRefreshLayout.IOnRefreshListener, IRefreshListener
    {
        private TransactionModel transactionModel;
        private RetailItemModel retailItemModel;
        private LoyaltyContactModel loyaltyContactModel;
        private CustomerModel customerModel;
        private RetailPosAdapter adapter;
        private RecyclerView list;
        private SwipeRefreshLayout swipeRefreshLayout;
        /// <summary>
        /// Banner shown while the transaction's ReturnNextSaleLine flag is set. SetReturnMode keeps
        /// it in step with the flag.
        /// </summary>
        private View returnModeOn;

        public static RetailPosFragment NewInstance()
        {
            return new RetailPosFragment();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            HasBarcodeScanner = true;

            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_retail_pos, null, shouldAttachToParent:true);

            // The PosTotalFragment child is added only on first creation. After recreation the
            // child fragment manager restores it.
            if (savedInstanceState == null)
            {
                var childTransaction = ChildFragmentManager.BeginTransaction();
                childTransaction.Replace(Resource.Id.fragment_retail_pos_retail_pos_total_fragment, PosTotalFragment.NewInstance());
                childTransaction.Commit();
            }

            retailItemModel = new RetailItemModel(Activity);
            transactionModel = new TransactionModel(Activity, this);
            loyaltyContactModel = new LoyaltyContactModel(Activity);
            customerModel = new CustomerModel(Activity);

            // Runs on every view creation, before the list, the menu and the click handlers read
            // AppData.Transaction.
            transactionModel.CreateRetailTransaction();

            returnModeOn = view.FindViewById(Resource.Id.fragment_retail_pos_return_mode_on);

            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.fragment_retail_pos_swipe_refresh_layout);
            swipeRefreshLayout.SetColorSchemeResources(Resource.Color.android_accent);
            swipeRefreshLayout.SetOnRefreshListener(this);

            list = view.FindViewById<RecyclerView>(Resource.Id.fragment_retail_pos_recyclerview);
            list.HasFixedSize = false;
            list.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            // The adapter gets two callbacks. A sale-line tap opens the item detail for that line
            // id, and a tap on the contact row runs LoyaltyContactClicked.
            adapter = new RetailPosAdapter(Activity,
                    lineId =>
                    {
                        var retailItemDetailIntent = new Intent();
                        retailItemDetailIntent.SetClass(Activity, typeof (RetailItemActivity));
                        retailItemDetailIntent.PutExtra("SaleLineId", lineId);
                        // The detail opens only when the host is RetailPosActivity, whose router
                        // chooses between the tablet detail pane and a new activity. Under any
                        // other host the tap does nothing.
                        if (Activity is RetailPosActivity)
                        {
                            (Activity as RetailPosActivity).StartActivity(this, retailItemDetailIntent, typeof(RetailItemActivity));
                        }
                    },
                    LoyaltyContactClicked);
            list.SetAdapter(adapter);
            return view;
        }

        /// <summary>
        /// A loyalty contact takes precedence over a customer. For a placeholder
        /// UnknownMemberContact or UnknownCustomer, only the id is used: the tap fetches the full
        /// record, puts it on the transaction and redraws the list, and a null fetch leaves
        /// everything unchanged. A full record opens its detail screen instead.
        /// </summary>
        private async void LoyaltyContactClicked()
        {
            if (AppData.Transaction.LoyaltyContact != null)
            {
                if (AppData.Transaction.LoyaltyContact is UnknownMemberContact)
                {
                    var loyaltyContact = await loyaltyContactModel.GetLoyaltyContactByContactId((AppData.Transaction.LoyaltyContact as UnknownMemberContact).Id);
                    if (loyaltyContact != null)
                    {
                        transactionModel.AddLoyaltyContactToTransaction(loyaltyContact);
                        adapter.NotifyDataSetChanged();
                    }
                }
                else
                {
                    var intent = new Intent();
                    intent.SetClass(Activity, typeof (LoyaltyContactActivity));
                    // The contact screen is asked to show coupons only when at least one published
                    // offer is selected. With no offers list, or none selected, the extra is left
                    // out.
                    if (AppData.Transaction.LoyaltyContact.PublishedOffers != null)
                    {
                        var numberOfCoupons = AppData.Transaction.LoyaltyContact.PublishedOffers.Count(x => x.Selected);
                        if (numberOfCoupons > 0)
                        {
                            intent.PutExtra("ShowCoupons", true);
                        }
                    }
                    StartActivity(intent);
                }
            }
            else if (AppData.Transaction.Customer != null)
            {
                if (AppData.Transaction.Customer is UnknownCustomer)
                {
                    var customer = await customerModel.CustomerGetById((AppData.Transaction.Customer as UnknownCustomer).Id);
                    if (customer != null)
                    {
                        transactionModel.AddCustomerToTransaction(customer);
                        adapter.NotifyDataSetChanged();
                    }
                }
                else
                {
                    var intent = new Intent();
                    intent.SetClass(Activity, typeof (CustomerActivity));
                    StartActivity(intent);
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Redraws on resume because the transaction may have changed while another screen was
            // in front and broadcasts were not observed.
            list.GetAdapter().NotifyDataSetChanged();

            // Registered here and removed in OnPause, so broadcasts reach the fragment only while
            // it is resumed. The two calls must stay paired.
            if (Activity is PosActivity)
            {
                (Activity as PosActivity).AddObserver(this);
            }
            SetReturnMode();
            // Makes the options menu prepare again, so the person icon matches the current contact
            // or customer.
            Activity.InvalidateOptionsMenu();
        }

        public override void OnPause()
        {
            if (Activity is PosActivity)
            {
                (Activity as PosActivity).RemoveObserver(this);
            }
            base.OnPause();
        }

        public void BroadcastReceived(Intent intent)
        {
            string action = intent.Action;
            // Both a general update and an item add can change the lines and the return flag. Each
            // one redraws the list and rechecks the banner.
            if (action == Constants.TransactionUpdated || action == Constants.RetailItemAddedToTransaction)
            {
                list.GetAdapter().NotifyDataSetChanged();
                SetReturnMode();
            }
        }

        private void SetReturnMode()
        {
            if (AppData.Transaction.ReturnNextSaleLine)
            {
                returnModeOn.Visibility = ViewStates.Visible;
            }
            else
            {
                returnModeOn.Visibility = ViewStates.Gone;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_retail_pos, menu);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            var customerLoyaltyItem = menu.FindItem(Resource.Id.menu_pos_loyaltycontact_or_customer);
            // Shows the outline icon when the sale has neither a loyalty contact nor a customer,
            // and the filled icon when either is set.
            if (AppData.Transaction.LoyaltyContact == null && AppData.Transaction.Customer == null)
            {
                customerLoyaltyItem.SetIcon(Resource.Drawable.ic_person_outline_24dp);
            }
            else
            {
                customerLoyaltyItem.SetIcon(Resource.Drawable.ic_person_white_24dp);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var menuItemId = item.ItemId;
            switch (menuItemId)
            {
                case Resource.Id.menu_pos_search:
                    // Plain search is launched directly from this fragment, not through the tablet
                    // router, so it always opens as an activity.
                    var retailIntent = new Intent();
                    retailIntent.SetClass(Activity, typeof(RetailItemSearchActivity));
                    StartActivity(retailIntent);
                    return true;
                case Resource.Id.menu_pos_plu:
                    var pluIntent = new Intent();
                    pluIntent.SetClass(Activity, typeof (PluMenuActivity));
                    if (Activity is RetailPosActivity)
                    {
                        (Activity as RetailPosActivity).StartActivity(this, pluIntent, typeof(PluMenuActivity));
                    }
                    return true;
                // Makes a three-way choice. An existing loyalty contact opens its screen; failing
                // that, an existing customer opens its screen; with neither, the user picks
                // between loyalty contact and customer.
                case Resource.Id.menu_pos_loyaltycontact_or_customer:
                    if (AppData.Transaction.LoyaltyContact != null)
                    {
                        var contactIntent = new Intent();
                        contactIntent.SetClass(Activity, typeof (LoyaltyContactActivity));
                        StartActivity(contactIntent);
                        return true;
                    }
                    if (AppData.Transaction.Customer != null)
                    {
                        var customerIntent = new Intent();
                        customerIntent.SetClass(Activity, typeof (CustomerActivity));
                        StartActivity(customerIntent);
                        return base.OnOptionsItemSelected(item);
                    }
                    var loyaltyOrCustomerIntent = new Intent();
                    loyaltyOrCustomerIntent.SetClass(Activity, typeof(LoyaltyOrCustomerActivity));
                    StartActivity(loyaltyOrCustomerIntent);
                    return true;
                case Resource.Id.menu_scan_barcode:
                    ScanBarcode();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Each non-empty scan adds one unit of the item matching the barcode. Empty codes are
        /// ignored.
        /// </summary>
        protected override async void BarcodeScanned(string code, BarcodeType type)
        {
            if (!string.IsNullOrEmpty(code))
            {
                await retailItemModel.AddItemToTransactionByItemBarcode(code, 1);
            }
        }

        /// <summary>
        /// Scans with the camera through ZXing, limited to the formats the app lists as supported.
        /// Initialize receives the application before the scanner is built. A cancelled scan or
        /// empty text adds nothing; otherwise the ZXing format is mapped to the app's BarcodeType
        /// and the code is handed to HandleBarcodeScanned.
        /// </summary>
        private async void ScanBarcode()
        {
            var options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = CameraBarcodeScannerUtils.GetSupportedBarcodeFormats()
            };
            MobileBarcodeScanner.Initialize(Activity.Application);
            var scanner = new MobileBarcodeScanner();
            var result = await scanner.Scan(options);
            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                HandleBarcodeScanned(result.Text, CameraBarcodeScannerUtils.BarcodeFormatToBarcodeType(result.BarcodeFormat));
            }
        }

        /// <summary>
        /// Handles pull-to-refresh by starting a remote recalculation of the sale and showing a
        /// loading message on the host activity. ShowIndicator(false) ends both.
        /// </summary>
        public void OnRefresh()
        {
            transactionModel.CalculateRetailTransactionRemotely();
            if (Activity is PosActivity)
            {
                (Activity as PosActivity).ShowLoadingMessage(GetString(Resource.String.Progress_Updating));
            }
        }

        /// <summary>
        /// Passing false clears the swipe spinner and also removes the loading message raised in
        /// OnRefresh, so one call ends both.
        /// </summary>
        public void ShowIndicator(bool show)
        {
            swipeRefreshLayout.Refreshing = show;
            if (!show && Activity is PosActivity)
            {
                (Activity as PosActivity).RemoveLoadingMessage();
            }
        }

        protected override void QrCodeScanned(string qrCode)
        {
            var result = QRReader.Reader.ParseQRCode(qrCode);
            // Only two QR functions are handled, and a result with any other function is ignored.
            // Each cast relies on Function agreeing with the type of the parsed object.
            switch (result.Function)
            {
                case QRReader.Enum.QRCodeFunctions.AddMultipleBarcodes:
                    AddMultipleBarcodes((QRReader.Objects.ParseResult.MultipleBarcodesParseResult)result);
                    break;

                case QRReader.Enum.QRCodeFunctions.AddLoyaltyContact:
                    AddLoyaltyContact((QRReader.Objects.ParseResult.LoyaltyContactParseResult)result);
                    break;
            }
        }

        /// <summary>
        /// Looks up all barcodes in one call, then adds each found item with its own quantity and
        /// selected variant.
        /// </summary>
        private async void AddMultipleBarcodes(QRReader.Objects.ParseResult.MultipleBarcodesParseResult result)
        {
            var items = await retailItemModel.GetRetailItemsByBarcodes(result.barcodes);
            // The return flag is captured before the adds and written back after each one. So if
            // it was true before the batch, it is true again before every later add, whatever an
            // add did to it. After the loop the flag is cleared, also when the lookup returned
            // null.
            var retainReturnNextSaleLine = AppData.Transaction.ReturnNextSaleLine;

            if (items != null)
            {
                foreach (var item in items)
                {
                    transactionModel.AddItemToRetailTransaction(item.RetailItem, item.RetailItem.SelectedVariant, item.Qty);
                    AppData.Transaction.ReturnNextSaleLine = retainReturnNextSaleLine;
                }
            }
            AppData.Transaction.ReturnNextSaleLine = false;
        }

        /// <summary>
        /// Opens the loyalty contact screen, passing the card id from the QR code as the
        /// LoyaltyContactCardId extra.
        /// </summary>
        private void AddLoyaltyContact(QRReader.Objects.ParseResult.LoyaltyContactParseResult result)
        {
            var loyaltyCustomerIntent = new Intent();
            loyaltyCustomerIntent.SetClass(Activity, typeof(LoyaltyContactActivity));
            loyaltyCustomerIntent.PutExtra("LoyaltyContactCardId", result.CardId);
            StartActivity(loyaltyCustomerIntent);
        }
    }
}
