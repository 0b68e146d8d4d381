/*
 * Runs the point-of-sale sale screen inside a drawer layout: the fragment shows the sale, and the
 * drawer offers void, discount, suspend, lookup, return and tender actions. Drawer entries carry a
 * PosActionTypes value cast to int, which ItemSelected casts back to pick the action. Discounts
 * are entered in NumpadActivity and come back through OnActivityResult, keyed by the two request
 * codes, before being handed to the transaction model. StartActivity routes child screens: on
 * tablets four screen types are shown as fragments in the detail pane, otherwise a normal activity
 * starts. Drawer subtitles are rebuilt from the shared AppData transaction whenever a
 * TransactionUpdated broadcast arrives.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;
using Presentation.Activities.Base;
using Presentation.Activities.LoyaltyContact;
using Presentation.Activities.LoyaltyOrCustomer;
using Presentation.Activities.Numpad;
using Presentation.Activities.PluMenu;
using Presentation.Activities.RetailHome;
using Presentation.Activities.RetailItemDetail;
using Presentation.Activities.RetailItemSearch;
using Presentation.Activities.TenderLine;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;

namespace Presentation.Activities.RetailPos
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, Label = "")]
    public class RetailPosActivity : PosDrawerMasterDetailActivity
    {
        // Intent ResultCodes
        private const int TotalDiscountPercentResult = 0;
        private const int TotalDiscountAmountResult = 1;

        /// <summary>
        /// Created anew in each OnCreate, including after recreation. It is used for the discount,
        /// return, suspend and void calls.
        /// </summary>
        private TransactionModel transactionModel;

        protected override void OnCreate(Bundle bundle)
        {
            // Assigned before the base call, so the flag is already true while base.OnCreate runs.
            HasBarcodeScanner = true;
            base.OnCreate(bundle);

            transactionModel = new TransactionModel(this);

            // A null bundle means a fresh start. On recreation the fragment manager restores
            // RetailPosFragment by itself.
            if (bundle == null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, RetailPosFragment.NewInstance());
                transaction.Commit();
            }
        }

        public override void BroadcastReceived(Intent intent)
        {
            base.BroadcastReceived(intent);

            string action = intent.Action;
            // The drawer subtitles show the current manual discount, so any transaction change
            // rebuilds the drawer items.
            if (action == Constants.TransactionUpdated)
            {
                UpdateDrawer();
            }
        }

        /// <summary>
        /// Builds the drawer list in display order. Header rows have IsHeader set and no
        /// ActionType; every other row carries an icon and an action code.
        /// </summary>
        protected override List<RetailPosDrawerAdapter.DrawerMenuItem> CreateItems()
        {
            string discountSubtitle = string.Empty;
            string percentageSubtitle = string.Empty;

            // At most one subtitle is filled, because the manual discount has a single EntryType.
            // With no transaction or no manual discount, both subtitles stay empty.
            if (AppData.Transaction != null && AppData.Transaction.ManualDiscount != null)
            {
                var manualDiscount = AppData.Transaction.ManualDiscount;
                // An amount discount is shown only when it is above zero, formatted as Money in
                // the store currency. For example, an amount of 5 is rounded for display with the
                // device decimal format and then placed into the Discount subtitle template.
                if (manualDiscount.EntryType == DiscountEntryType.Amount && manualDiscount.Amount.Value > 0)
                {
                    var store = AppData.Transaction.Terminal.Store;
                    var decimalFormat = Utils.Utils.DecimalUtils.GetDecimalFormat(this);
                    discountSubtitle =
                        string.Format(GetString(Resource.String.RetailPos_Menu_Discount_Subtitle),
                            new Money(manualDiscount.Amount.Value, store.Currency).RoundForDisplay(decimalFormat:decimalFormat));
                }
                // Unlike the amount case, a percent entry fills its subtitle even when the
                // percentage is zero.
                if (manualDiscount.EntryType == DiscountEntryType.Percent)
                {
                    percentageSubtitle = string.Format(GetString(Resource.String.RetailPos_Menu_TotalDiscount_Subtitle),
                        manualDiscount.Percentage);
                }
            }

            var drawerItems = new List<RetailPosDrawerAdapter.DrawerMenuItem>();
            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.MasterDetail_Home), IsHeader = true });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Sale_Void_Label), Image = Resource.Drawable.ic_discount_42dp, ActionType = (int)PosActionTypes.Void });

            // The percentage subtitle goes on the entry labelled Discount and the amount subtitle
            // on the one labelled TotalDiscount. These match the numpad titles used in
            // ItemSelected.
            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Menu_Discount_Label), Subtitle = percentageSubtitle, Image = Resource.Drawable.ic_total_discount_42dp, ActionType = (int)PosActionTypes.DiscountPercentage });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Menu_TotalDiscount_Label), Subtitle = discountSubtitle, Image = Resource.Drawable.ic_discount_label_42dp, ActionType = (int)PosActionTypes.DiscountAmount });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Sale_Suspend_Label), Image = Resource.Drawable.ic_suspend_18dp, ActionType = (int)PosActionTypes.Suspend });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_CheckAvailability_Heading), IsHeader = true });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Menu_ItemLookup_Label), Image = Resource.Drawable.ic_menu_lookup, ActionType = (int)PosActionTypes.Lookup });
            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_ItemOptions_Return), Image = Resource.Drawable.ic_menu_return, ActionType = (int)PosActionTypes.Return });

            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPosMenu_PaymentHeading), IsHeader = true });
            drawerItems.Add(new RetailPosDrawerAdapter.DrawerMenuItem { Title = Resources.GetString(Resource.String.RetailPos_Sale_TenderLines_Label), Image = Resource.Drawable.ic_payment_18dp, ActionType = (int)PosActionTypes.TenderLines });

            return drawerItems;
        }

        /// <summary>
        /// Back does not call the base handler. It asks to void the sale, and the screen is left
        /// only if VoidTransaction reports success.
        /// </summary>
        public override void OnBackPressed()
        {
            VoidTransaction();
        }

        /// <summary>
        /// Routes a child screen for the sale fragment. On tablets the target activity type picks a
        /// fragment that replaces the detail pane and receives the intent's extras as its
        /// arguments; any class type outside the four handled here opens nothing on a tablet. On
        /// phones the class is set on the intent and the given fragment starts it.
        /// </summary>
        public void StartActivity(PosFragment fragment, Intent intent, Type classType)
        {
            if (IsTablet)
            {
                if (classType == typeof(RetailItemActivity))
                {
                    var retailItemFragment = RetailItemFragment.NewInstance(false);
                    retailItemFragment.Arguments = intent.Extras;
                    ReplaceDetailFragment(retailItemFragment);
                }
                else if (classType == typeof(LoyaltyOrCustomerActivity))
                {
                    var loyaltyOrCustomerFragment = LoyaltyOrCustomerFragment.NewInstance();
                    loyaltyOrCustomerFragment.Arguments = intent.Extras;
                    ReplaceDetailFragment(loyaltyOrCustomerFragment);
                }
                else if (classType == typeof(PluMenuActivity))
                {
                    var pluMenuFragment = PluMenuFragment.NewInstance();
                    pluMenuFragment.Arguments = intent.Extras;
                    ReplaceDetailFragment(pluMenuFragment);
                } else if (classType == typeof(RetailItemSearchActivity))
                {
                    var retailItemSearchFragment = RetailItemSearchFragment.NewInstance(hasBarcodeScanner: false, mode: RetailItemSearch.RetailItemSearchFragment.RetailItemSearchMode.ItemSearch);
                    retailItemSearchFragment.Arguments = intent.Extras;
                    ReplaceDetailFragment(retailItemSearchFragment);
                }
            }
            else
            {
                intent.SetClass(this, classType);
                fragment.StartActivity(intent);
            }
        }

        /// <summary>
        /// Maps a drawer tap back to its action. The drawer closes afterwards in every case,
        /// including unmatched codes.
        /// </summary>
        protected override void ItemSelected(int actionType)
        {
            var type = (PosActionTypes)actionType;
            switch (type)
            {
                case PosActionTypes.Void:
                    VoidTransaction();
                    break;
                case PosActionTypes.DiscountPercentage:
                {
                    var intent = new Intent();
                    intent.SetClass(this, typeof(NumpadActivity));
                    // Prefills the numpad with the current percentage only when the existing
                    // manual discount is a positive percent. An amount discount is not carried
                    // over into percent entry.
                    if (AppData.Transaction != null && AppData.Transaction.ManualDiscount != null && AppData.Transaction.ManualDiscount.EntryType == DiscountEntryType.Percent && AppData.Transaction.ManualDiscount.Percentage > 0)
                    {
                        intent.PutExtra(NumpadExtras.DefaultAmount, AppData.Transaction.ManualDiscount.Percentage.ToString());
                    }
                    intent.PutExtra(NumpadExtras.Mode, (int)NumpadMode.Percent);
                    intent.PutExtra(NumpadExtras.Title, Resources.GetString(Resource.String.RetailPos_Menu_Discount_Label));
                    intent.PutExtra(NumpadExtras.Prompt, Resources.GetString(Resource.String.RetailPos_Menu_Discount_Prompt));
                    StartActivityForResult(intent, TotalDiscountPercentResult);
                    break;
                }
                case PosActionTypes.DiscountAmount:
                {
                    var intent = new Intent();
                    intent.SetClass(this, typeof(NumpadActivity));
                    // Also prefilled only from a positive amount discount. The value is written
                    // with decimal.ToString, so the numpad gets the plain number rather than a
                    // display-rounded currency string.
                    if (AppData.Transaction != null && AppData.Transaction.ManualDiscount != null && AppData.Transaction.ManualDiscount.EntryType == DiscountEntryType.Amount && AppData.Transaction.ManualDiscount.Amount.Value > 0)
                    {
                        intent.PutExtra(NumpadExtras.DefaultAmount, AppData.Transaction.ManualDiscount.Amount.Value.ToString());
                    }
                    intent.PutExtra(NumpadExtras.Mode, (int)NumpadMode.Money);
                    intent.PutExtra(NumpadExtras.Title, Resources.GetString(Resource.String.RetailPos_Menu_TotalDiscount_Label));
                    intent.PutExtra(NumpadExtras.Prompt, Resources.GetString(Resource.String.RetailPos_Menu_TotalDiscount_Prompt));
                    StartActivityForResult(intent, TotalDiscountAmountResult);
                    break;
                }
                case PosActionTypes.Suspend:
                    SuspendTransaction();
                    break;
                case PosActionTypes.Lookup:
                {
                    var itemSearchIntent = new Intent();
                    itemSearchIntent.SetClass(this, typeof(RetailItemSearchActivity));
                    // The search mode travels as an int extra. This launch bypasses the tablet
                    // routing in StartActivity and always opens a separate activity.
                    itemSearchIntent.PutExtra("SearchMode", (int)RetailItemSearch.RetailItemSearchFragment.RetailItemSearchMode.ItemSearch);
                    StartActivity(itemSearchIntent);
                    break;
                }
                case PosActionTypes.Return:
                    // Only tells the transaction model to treat the next sale line as a return.
                    // RetailPosFragment shows its return-mode banner when the transaction carries
                    // that flag.
                    transactionModel.ReturnNextSaleLine();
                    break;
                case PosActionTypes.TenderLines:
                    var tenderIntent = new Intent();
                    tenderIntent.SetClass(this, typeof(TenderLineActivity));
                    StartActivity(tenderIntent);
                    break;
            }
            CloseDrawer();
        }

        private enum PosActionTypes
        {
            None = 0,
            Void = 1,
            DiscountPercentage = 2,
            DiscountAmount = 3,
            Suspend = 4,
            Lookup = 5,
            Return = 6,
            TenderLines = 7,
        }

        /// <summary>
        /// Declared async void because it is fired from a drawer tap. When the model reports
        /// success, the home screen is brought back with ClearTop and SingleTop, which removes the
        /// activities above it in the task instead of stacking a new home.
        /// </summary>
        private async void SuspendTransaction()
        {
            var suspended = await transactionModel.SuspendTransactionRemotelyWithDialog();
            if (suspended)
            {
                var intent = new Intent();
                intent.SetClass(this, typeof(RetailHomeActivity));
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                StartActivity(intent);
            }
        }

        private async void VoidTransaction()
        {
            // Takes the same return-to-home path as suspend, but only when the model returns true.
            // On false the sale screen stays open.
            var voided = await transactionModel.VoidTransactionWithConfirmation();
            if (voided)
            {
                var intent = new Intent();
                intent.SetClass(this, typeof(RetailHomeActivity));
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                StartActivity(intent);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A numpad closed without Ok changes nothing.
            if (requestCode == TotalDiscountPercentResult && resultCode == Result.Ok)
            {
                decimal result;
                // If the text does not parse, TryParse leaves result at 0, and that zero is still
                // passed to the model. For example, the string 15 sets a 15 percent discount.
                decimal.TryParse(data.Extras.GetString(NumpadExtras.Result), out result);
                transactionModel.SetTransactionManualDiscountPercent(result);
            }
            if (requestCode == TotalDiscountAmountResult && resultCode == Result.Ok)
            {
                decimal result;
                decimal.TryParse(data.Extras.GetString(NumpadExtras.Result), out result);
                // Same parsing rule, with the value used as the total discount amount.
                transactionModel.SetTransactionTotalDiscountAmount(result);
            }
        }
    }
}
