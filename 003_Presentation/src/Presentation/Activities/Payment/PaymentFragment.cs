/*
 * Drives the payment screen for the sale held in AppData.Transaction. It shows the totals and
 * opens a numpad for a cash, card or loyalty-point amount, and TransactionModel turns each
 * returned amount into a tender line. After each tender the transaction status picks the next
 * step: keep collecting, open cash back, or post. Posting leads into a receipt chain of print,
 * then email, then ReturnHome, which clears the transaction. A negative gross or balance at view
 * creation switches to refund mode, which negates cash amounts and disables card and points.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Utils;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Activities.Base;
using MelriVik.Omni.Domain.DataModel.Pos.Utils;
using Presentation.Activities.CashBack;
using Presentation.Activities.Numpad;
using Presentation.Activities.RetailHome;
using Presentation.Activities.SignaturePad;
using Presentation.Activities.TenderLine;
using Presentation.Dialogs;
using Presentation.Models;
using Presentation.Utils;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using Presentation.Utils.Utils;
using Presentation.Views;
using DecimalUtils = Presentation.Utils.Utils.DecimalUtils;

namespace Presentation.Activities.Payment
{
    public class PaymentFragment : PosFragment,
        View.IOnClickListener,
        Utils.IBroadcastObserver
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult. OnActivityResult branches on them, so
        /// each must stay distinct.
        /// </summary>
        const int PayCashResultCode = 0;
        const int PayCardResultCode = 1;
        const int CashBackResultCode = 2;
        const int PayCardCashBackResultCode = 3;
        const int SignatureResultCode = 4;
        const int PayLoyaltyPointsResultCode = 5;

        /// <summary>
        /// Read from the ReturnByReceiptTransaction argument. When Init recalculates a dirty
        /// transaction, it picks the refund calculation instead of the remote retail calculation.
        /// </summary>
        bool returnByReceiptTransaction = false;
        /// <summary>
        /// Set once in OnCreateView. It negates cash results, caps the cash numpad, and is passed
        /// to GetStatus and to posting.
        /// </summary>
        bool refundMode = false;

        TextView loyaltyContact;
        TextView subTotal;
        TextView discount;
        TextView tax;
        TextView payment;
        TextView balance;
        ColoredButton payPointsButton;
        ColoredButton payCashButton;
        ColoredButton payCardButton;
        ColoredButton sendToRegisterButton;

        TransactionModel transactionModel;
        LoyaltyContactModel loyaltyContactModel;
        CurrencyModel currencyModel;
        /// <summary>
        /// Both are null until Init's lookups finish. The cash branch of OnClick reads cashTender's
        /// rounding settings, and the card result reads cardTender's change tender type.
        /// </summary>
        TenderType cashTender;
        TenderType cardTender;

        public static PaymentFragment NewInstance()
        {
            return new PaymentFragment {};
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.transactionModel = new TransactionModel(base.Activity);
            this.loyaltyContactModel = new LoyaltyContactModel(base.Activity);
            this.currencyModel = new CurrencyModel(base.Activity);
            this.HasOptionsMenu = true;

            var view = ViewUtils.Inflate(inflater, Resource.Layout.payment, null, true);

            if (base.Arguments != null)
            {
                if (base.Arguments.ContainsKey("ReturnByReceiptTransaction"))
                {
                    this.returnByReceiptTransaction = base.Arguments.GetBoolean("ReturnByReceiptTransaction");
                }
            }

            this.loyaltyContact = view.FindViewById<TextView>(Resource.Id.loyaltyContact);
            this.subTotal = view.FindViewById<TextView>(Resource.Id.subTotal);
            this.discount = view.FindViewById<TextView>(Resource.Id.discount);
            this.tax = view.FindViewById<TextView>(Resource.Id.tax);
            this.payment = view.FindViewById<TextView>(Resource.Id.payment);
            this.balance = view.FindViewById<TextView>(Resource.Id.balance);

            this.payPointsButton = view.FindViewById<ColoredButton>(Resource.Id.payPointsButton);
            this.payPointsButton.SetOnClickListener(this);

            this.payCashButton = view.FindViewById<ColoredButton>(Resource.Id.payCashButton);
            this.payCardButton = view.FindViewById<ColoredButton>(Resource.Id.payCardButton);
            this.sendToRegisterButton = view.FindViewById<ColoredButton>(Resource.Id.sendToRegisterButton);

            this.payCashButton.SetOnClickListener(this);
            this.payCardButton.SetOnClickListener(this);
            this.sendToRegisterButton.SetOnClickListener(this);

            // Refund mode is fixed here from the values at inflation. With card and points
            // disabled, cash and send-to-register are the only actions left.
            if (AppData.Transaction.GrossAmount.Value < 0 || AppData.Transaction.BalanceAmount.Value < 0)
            {
                this.refundMode = true;
                this.payCashButton.Text = "Refund cash";
                this.payCardButton.Text = "Refund card";
                this.payCardButton.Enabled = false;
                this.payPointsButton.Enabled = false;
            }

            // Init is async void, so the view is returned before the tenders are loaded or the
            // totals recalculated.
            Init();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The observer is registered from OnResume until OnPause, so broadcasts refresh the
            // labels only while the screen is in front.
            if (base.Activity is PosActivity)
            {
                (base.Activity as PosActivity).AddObserver(this);
            }

            DisplayTransaction();
        }

        public override void OnPause()
        {
            if (base.Activity is PosActivity)
            {
                (base.Activity as PosActivity).RemoveObserver(this);
            }

            base.OnPause();
        }

        async void Init()
        {
            try
            {
                this.cashTender = await this.transactionModel.GetTenderTypeByNameAsync(TenderTypeName.Cash, AppData.TerminalGetCurrent(base.Activity).Store.Id);
                this.cardTender = await this.transactionModel.GetTenderTypeByNameAsync(TenderTypeName.CreditCard, AppData.TerminalGetCurrent(base.Activity).Store.Id);
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }

            // A failed or missing lookup leaves the tender null, which disables its button here.
            if (cashTender == null || !cashTender.ValidOnMobilePOS)
            {
                this.payCashButton.Enabled = false;
            }

            if (cardTender == null || !cardTender.ValidOnMobilePOS)
            {
                this.payCardButton.Enabled = false;
            }

            // Recovery runs before any recalculation, so the totals shown include the recovered
            // payment lines.
            if (AppData.Transaction.CouldHaveLostPaymentData)
            {
                await this.transactionModel.RecoverLostTransactionDataAsync();
                this.DisplayTransaction();
            }

            // While IsDirty is set the totals are stale. The progress dialog covers the screen
            // until recalculation finishes and the labels are refreshed.
            if (AppData.Transaction.IsDirty)
            {
                var progressDialog = new PosProgressDialog(this.Context);
                progressDialog.SetMessage(this.Context.Resources.GetString(Resource.String.CalculatingTransactionTotals));
                progressDialog.Show();

                if (this.returnByReceiptTransaction)
                {
                    await this.transactionModel.CalculateRefundTransaction();
                }
                else
                {
                    await this.transactionModel.CalculateRetailTransactionRemotelyAsync();
                }

                this.DisplayTransaction();
                progressDialog.Dismiss();
            }

            // False keeps an already settled transaction from being posted just by opening this
            // screen, though a CashBack status still opens its screen.
            ValidateTransactionStatus(false);
        }

        /// <summary>
        /// The user first acknowledges the message, then recovery runs. Only a successful recovery
        /// rechecks the status, which can post the transaction.
        /// </summary>
        async void RecoverLostTransactionData()
        {
            var dialog = new AsyncDialog(base.Activity);
            dialog.SetMessage(Resource.String.OneOrMorePaymentsToBeRecoveredFromFailedOrInterruptedTransaction);
            dialog.SetPositiveButton(Resource.String.ButtonOk);
            await dialog.Show();

            if (await this.transactionModel.RecoverLostTransactionDataAsync())
            {
                ValidateTransactionStatus();
            }
        }

        void DisplayTransaction()
        {
            if (AppData.Transaction.LoyaltyContact != null)
            {
                // A contact of type UnknownMemberContact leaves the points row in whatever
                // visibility it had, since only a null contact hides it.
                if (!(AppData.Transaction.LoyaltyContact is MelriVik.Omni.Domain.DataModel.Loyalty.Members.SpecialCase.UnknownMemberContact))
                {
                    this.payPointsButton.Visibility = ViewStates.Visible;
                    this.loyaltyContact.Visibility = ViewStates.Visible;
                    this.loyaltyContact.Text = AppData.Transaction.LoyaltyContact.Name + " - " +
                        string.Format(GetString(Resource.String.HasPoints), AppData.Transaction.LoyaltyContact.FormatPoints(DecimalUtils.GetDecimalFormat(base.Activity)));
                }
            }
            else
            {
                this.payPointsButton.Visibility = ViewStates.Gone;
                this.loyaltyContact.Visibility = ViewStates.Gone;
            }

            // All five labels are rebuilt from AppData.Transaction on every call, so any code that
            // changes the transaction only needs to call this method.
            this.subTotal.Text = AppData.Transaction.GrossAmount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(base.Activity));
            this.discount.Text = AppData.Transaction.TotalDiscount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(base.Activity));
            this.tax.Text = AppData.Transaction.TaxAmount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(base.Activity));
            this.payment.Text = AppData.Transaction.PaymentAmount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(base.Activity));
            this.balance.Text = AppData.Transaction.BalanceAmount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(base.Activity));
        }

        public void OnClick(View v)
        {
            // While payment data may be lost, every button press is diverted to recovery, so no
            // new tender is stacked on unrecovered lines.
            if (AppData.Transaction.CouldHaveLostPaymentData)
            {
                RecoverLostTransactionData();
                return;
            }

            switch (v.Id)
            {
                case Resource.Id.payPointsButton:
                    // Points to pay are the balance divided by the "LOY" currency factor, capped
                    // at the contact's point balance. For example, a balance of 12.00 with factor
                    // 0.01 gives 1200 points, cut to 800 if the contact holds only 800.
                    var currency = this.currencyModel.GetCurrency("LOY");
                    var currencyExchRate = this.currencyModel.GetCurrencyExchRate("LOY");
                    var amount = new Money(AppData.Transaction.BalanceAmount.Value / currencyExchRate.CurrencyFactor, currency);

                    if (amount.Value > AppData.Transaction.LoyaltyContact.Account.PointBalance)
                    {
                        amount = new Money(AppData.Transaction.LoyaltyContact.Account.PointBalance, currency);
                    }

                    var numpadActivity = new Intent();
                    numpadActivity.SetClass(base.Activity, typeof(NumpadActivity));
                    // The same capped value is both the default and the numpad maximum, so the
                    // user can pay fewer points but not more.
                    numpadActivity.PutExtra("NumpadDefaultAmount", amount.RoundForDisplay(false, DecimalUtils.GetDecimalFormat(base.Activity)));
                    numpadActivity.PutExtra("NumpadMode", (int)NumpadMode.Points);
                    numpadActivity.PutExtra("NumpadCurrency", "LOY");
                    numpadActivity.PutExtra("NumpadMax", amount.RoundForDisplay(false, DecimalUtils.GetDecimalFormat(base.Activity)));
                    numpadActivity.PutExtra("NumpadTitle", base.Resources.GetString(Resource.String.Amount));
                    numpadActivity.PutExtra("NumpadPrompt", GetString(Resource.String.EnterAmount));
                    StartActivityForResult(numpadActivity, PayLoyaltyPointsResultCode);
                    break;
                case Resource.Id.payCashButton:
                    // The original amount is the exact absolute balance, while the default is
                    // rounded to the cash tender's unit by its RoundOffType. Math.Abs turns a
                    // negative refund balance into a positive entry.
                    string defaultCashAmount = Math.Abs(AppData.Transaction.BalanceAmount.Value).ToString(DecimalUtils.GetCultureInfo(DecimalUtils.GetDecimalFormat(base.Activity)));
                    string defaultCashAmountFixed = Math.Abs(AppData.Transaction.BalanceAmount.RoundToUnit(this.cashTender.RoundOff, this.cashTender.RoundOffType)).ToString(DecimalUtils.GetCultureInfo(DecimalUtils.GetDecimalFormat(base.Activity)));

                    var cashNumpadActivity = new Intent();
                    cashNumpadActivity.SetClass(base.Activity, typeof(NumpadActivity));
                    cashNumpadActivity.PutExtra("NumpadOriginalAmount", defaultCashAmount);
                    cashNumpadActivity.PutExtra("NumpadDefaultAmount", defaultCashAmountFixed);
                    cashNumpadActivity.PutExtra("NumpadMode", (int)NumpadMode.Cash);
                    cashNumpadActivity.PutExtra("NumpadTitle", base.Resources.GetString(Resource.String.CashAmount));
                    cashNumpadActivity.PutExtra("NumpadPrompt", GetString(Resource.String.EnterAmount));

                    // For refunds the numpad is capped at the rounded balance, and
                    // OnActivityResult restores the negative sign.
                    if (refundMode)
                    {
                        cashNumpadActivity.PutExtra("NumpadMax", defaultCashAmountFixed);
                        cashNumpadActivity.PutExtra("NumpadNegative", true);
                    }

                    StartActivityForResult(cashNumpadActivity, PayCashResultCode);
                    break;
                case Resource.Id.payCardButton:

                    var cardNumpadActivity = new Intent();
                    cardNumpadActivity.SetClass(base.Activity, typeof(NumpadActivity));
                    // The card default is the raw balance with no rounding or Math.Abs; the card
                    // button is disabled in refund mode.
                    cardNumpadActivity.PutExtra("NumpadDefaultAmount", AppData.Transaction.BalanceAmount.Value.ToString(DecimalUtils.GetCultureInfo(DecimalUtils.GetDecimalFormat(Activity))));
                    cardNumpadActivity.PutExtra("NumpadMode", (int)NumpadMode.Money);
                    cardNumpadActivity.PutExtra("NumpadTitle", base.Resources.GetString(Resource.String.CardAmount));
                    cardNumpadActivity.PutExtra("NumpadPrompt", GetString(Resource.String.EnterAmount));
                    StartActivityForResult(cardNumpadActivity, PayCardResultCode);
                    break;
                case Resource.Id.sendToRegisterButton:
                    SendToRegister();
                    break;
            }
        }

        /// <summary>
        /// Only Result.Ok is handled, so a cancelled numpad or back press leaves the transaction
        /// unchanged.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == (int)Result.Ok)
            {
                if (requestCode == PayCashResultCode)
                {
                    decimal amount = Decimal.Parse(data.Extras.GetString("NumpadResult"));

                    // The numpad returns a positive amount, so refund mode negates it to make the
                    // tender pay money back.
                    if (this.refundMode)
                    {
                        amount *= -1;
                    }

                    // The numpad reports which currency was tendered. A store-currency amount goes
                    // through cash rounding; any other currency is added as a currency tender with
                    // that currency's exchange rate.
                    var tenderCurrencyId = data.Extras.GetString("NumpadCurrency");
                    var model = new CurrencyModel(base.Activity);
                    var currency = model.GetCurrency(tenderCurrencyId);
                    var currencyExchRate = model.GetCurrencyExchRate(tenderCurrencyId);

                    if (AppData.Transaction.Terminal.Store.Currency.Id == tenderCurrencyId)
                    {
                        // Store-currency cash must be an exact multiple of RoundOff, and RoundOff
                        // 0 skips the check. For example, with RoundOff 0.05, 10.05 passes, while
                        // 10.03 leaves 10.03 % 0.05 = 0.03 and is rejected with a message.
                        if (this.cashTender.RoundOff != 0 && amount % this.cashTender.RoundOff != 0)
                        {
                            AsyncDialog dialog = new AsyncDialog(base.Activity);
                            dialog.SetMessage(String.Format(base.GetString(Resource.String.CashAmountMustBeInMultiplesOf), this.cashTender.RoundOff)).SetPositiveButton(Resource.String.ButtonOk);
                            await dialog.Show();
                            return;
                        }
                        else if (!this.transactionModel.AddCashTender(AppData.Transaction, new Money(amount, AppData.Transaction.Terminal.Store.Currency)))
                        {
                            return;
                        }
                    }
                    else if (!this.transactionModel.AddCurrencyTender(AppData.Transaction, amount, currency, currencyExchRate))
                    {
                        return;
                    }

                    // The transaction is saved locally after each accepted tender, then its newest
                    // tender line is written to tender history.
                    SaveTransaction();

                    if (AppData.Transaction.TenderLines?.Count > 0)
                    {
                        new TransactionModel(base.Activity).SaveTenderToHistory(AppData.Transaction, AppData.Transaction.TenderLines.Last());
                    }

                    // postIfPossible defaults to true, so a tender that settles the balance posts
                    // the transaction straight away.
                    ValidateTransactionStatus();
                }

                if (requestCode == PayLoyaltyPointsResultCode)
                {
                    decimal amount = Decimal.Parse(data.Extras.GetString("NumpadResult"));
                    var tenderCurrencyId = data.Extras.GetString("NumpadCurrency");
                    var model = new CurrencyModel(Activity);
                    var currency = model.GetCurrency(tenderCurrencyId);
                    var currencyExchRate = model.GetCurrencyExchRate(tenderCurrencyId);

                    // The points amount goes in as "LOY" money with its exchange rate, and the
                    // model converts it against the balance.
                    if (!this.transactionModel.AddPointTender(AppData.Transaction, new Money(amount, currency), currencyExchRate))
                    {
                        return;
                    }

                    SaveTransaction();
                    this.transactionModel.SaveTenderToHistory(AppData.Transaction, AppData.Transaction.TenderLines.Last());

                    ValidateTransactionStatus();
                }
                else if (requestCode == PayCardResultCode)
                {
                    decimal amount;
                    // TryParse leaves amount at 0 when the text can't be read.
                    decimal.TryParse(data.Extras.GetString("NumpadResult"), out amount);

                    // An overpayment by card is given as change in the card tender's change tender
                    // type, so the excess must be a multiple of its RoundOff. For example, with
                    // balance 20.00, amount 25.03 and RoundOff 0.05, the excess is 5.03, the
                    // remainder is 0.03, and the amount is rejected.
                    if (amount > AppData.Transaction.BalanceAmount.Value && cardTender.ChangeTenderType.RoundOff != 0 && ((amount - AppData.Transaction.BalanceAmount.Value) % cardTender.ChangeTenderType.RoundOff) != 0)
                    {
                        AsyncDialog dialog = new AsyncDialog(base.Activity);
                        dialog.SetMessage(String.Format(base.GetString(Resource.String.ChangeInCashMustBeInMultiplesOf), cardTender.ChangeTenderType.RoundOff)).SetPositiveButton(Resource.String.ButtonOk);
                        await dialog.Show();
                        return;
                    }

                    // Without an EFT accessory the card line is added directly. With one,
                    // RequestExternalAccessoryPayment takes the payment, and the status is checked
                    // only on success.
                    if (AppData.ExternalAccessoryManager.Eft == null)
                    {
                        if (!this.transactionModel.AddCardTender(AppData.Transaction, new Money(amount, AppData.Transaction.Terminal.Store.Currency)))
                        {
                            return;
                        }

                        SaveTransaction();
                        new TransactionModel(base.Activity).SaveTenderToHistory(AppData.Transaction, AppData.Transaction.TenderLines.Last());

                        // The accessory type comes from preferences, with 0 as the fallback. Only
                        // Verifone adds a signing pause and signature capture, and its status
                        // check then runs from the SignatureResultCode branch.
                        var paymentSettingsType = (ExternalAccessoryType)PreferenceUtils.GetInt(this.Context, "SelectedExternalAccessory", 0);
                        if (paymentSettingsType == ExternalAccessoryType.Verifone)
                        {
                            PosProgressDialog progressDialog = new PosProgressDialog(base.Activity);
                            progressDialog.SetMessage(base.GetString(Resource.String.TransactionSigningText));

                            // show progress dialog for 3 sec.
                            progressDialog.Show();
                            // The three-second sleep runs on a worker thread so the UI thread
                            // keeps drawing the progress dialog.
                            await Task.Run(() => { System.Threading.Thread.Sleep(3000); });
                            progressDialog.Dismiss();

                            var signatureDialog = new Intent();
                            signatureDialog.SetClass(base.Activity, typeof(SignaturePadActivity));
                            StartActivityForResult(signatureDialog, SignatureResultCode);
                        }
                        else
                        {
                            ValidateTransactionStatus();
                        }
                    }
                    else
                    {
                        if (await transactionModel.RequestExternalAccessoryPayment(amount))
                        {
                            ValidateTransactionStatus();
                        }
                    }
                }
                else if (requestCode == CashBackResultCode)
                {
                    // An Ok return from cash back posts directly, without another status check.
                    PostTransaction();
                }
                else if (requestCode == SignatureResultCode)
                {
                    ValidateTransactionStatus();
                }
            }
        }

        /// <summary>
        /// Suspends the transaction remotely and goes home only on success; on failure the user
        /// stays on this screen with the transaction intact.
        /// </summary>
        async void SendToRegister()
        {
            if (await this.transactionModel.SuspendTransactionRemotelyWithDialog())
            {
                ReturnHome();
            }
        }

        /// <summary>
        /// Maps the transaction status to the next step. Any status other than Closed, CashBack or
        /// PaymentPending does nothing.
        /// </summary>
        void ValidateTransactionStatus(bool postIfPossible = true)
        {
            var transactionStatus = AppData.Transaction.GetStatus(this.refundMode);

            switch (transactionStatus)
            {
                case TransactionStatus.Closed:
                    if (postIfPossible)
                    {
                        PostTransaction();
                    }
                    break;
                case TransactionStatus.CashBack:
                    var cashBackActivity = new Intent();
                    cashBackActivity.SetClass(base.Activity, typeof(CashBackActivity));
                    StartActivityForResult(cashBackActivity, CashBackResultCode);
                    break;
                case TransactionStatus.PaymentPending:
                    // A pending payment only refreshes the labels so the new balance shows.
                    this.DisplayTransaction();
                    break;
            }
        }

        /// <summary>
        /// If posting fails, the flow stops here and the transaction stays in AppData. On success,
        /// the feature flags decide whether to ask about printing or to print at once.
        /// </summary>
        async void PostTransaction()
        {
            if (await transactionModel.PostRetailTransactionRemotelyAsync(this.refundMode, true))
            {
                if (MelriVik.Omni.Domain.DataModel.Pos.Utils.MPOSFeatures.ReceiptPrintingOptional)
                {
                    var dialog = new AsyncDialog(base.Activity);
                    dialog.SetTitle(Resource.String.EmailReceipt);
                    dialog.SetMessage(Resource.String.EmailReceiptConfirmation);
                    // Yes is the negative button and No the positive one, so a Negative result
                    // leads to printing. No leads to email when that feature is on, otherwise
                    // straight home.
                    dialog.SetPositiveButton(Resource.String.ButtonNo);
                    dialog.SetNegativeButton(Resource.String.ButtonYes);
                    var result = await dialog.Show();

                    if (result == AsyncDialog.PosDialogResult.Negative)
                    {
                        await this.PrintReceipt();
                    }
                    else if (MelriVik.Omni.Domain.DataModel.Pos.Utils.MPOSFeatures.EmailReceipt)
                    {
                        await this.EmailReceipt(null);
                    }
                    else
                    {
                        this.ReturnHome();
                    }
                }
                else
                {
                    await this.PrintReceipt();
                }
            }
        }

        /// <summary>
        /// After a failed print, each Yes retries by calling this method again. Any other answer,
        /// or a successful print, ends in email or ReturnHome.
        /// </summary>
        async Task PrintReceipt()
        {
            if (await transactionModel.PrintTransactionReceipt(AppData.Transaction))
            {
                if (MelriVik.Omni.Domain.DataModel.Pos.Utils.MPOSFeatures.EmailReceipt)
                {
                    await this.EmailReceipt(null);
                }
                else
                {
                    this.ReturnHome();
                }
            }
            else
            {
                var dialog = new AsyncDialog(base.Activity);
                dialog.SetMessage(Resource.String.CouldNotPrintReceiptOfTransaction);
                dialog.SetPositiveButton(Resource.String.ButtonNo);
                dialog.SetNegativeButton(Resource.String.ButtonYes);
                var result = await dialog.Show();

                if (result == AsyncDialog.PosDialogResult.Negative)
                {
                    await this.PrintReceipt();
                }
                else if (MelriVik.Omni.Domain.DataModel.Pos.Utils.MPOSFeatures.EmailReceipt)
                {
                    await this.EmailReceipt(null);
                }
                else
                {
                    this.ReturnHome();
                }
            }
        }

        async Task EmailReceipt(string email)
        {
            // With no address passed in, the loyalty contact's email is used first, then the
            // customer's receipt email. The user can edit it before sending.
            if (String.IsNullOrEmpty(email))
            {
                if (AppData.Transaction.LoyaltyContact != null)
                {
                    email = AppData.Transaction.LoyaltyContact.Email;
                }
                else if (AppData.Transaction.Customer != null)
                {
                    email = AppData.Transaction.Customer.ReceiptEmail;
                }
            }

            var editTextDialog = new EditTextDialog(base.Activity);
            editTextDialog.SetTitle(Resource.String.EmailReceipt);
            editTextDialog.SetMessage(Resource.String.EmailReceiptPrompt);
            editTextDialog.SetPositiveButton(Resource.String.ButtonOk);
            editTextDialog.SetNegativeButton(Resource.String.Cancel);
            editTextDialog.EditText.Text = email;
            var result = await editTextDialog.Show();

            if (result == AsyncDialog.PosDialogResult.Positive)
            {
                if (await transactionModel.EmailReceipt(editTextDialog.EditText.Text, AppData.Transaction))
                {
                    this.ReturnHome();
                }
                else
                {
                    var dialog = new AsyncDialog(base.Activity);
                    dialog.SetMessage(Resource.String.CouldNotEmailReceiptOfTransaction);
                    dialog.SetPositiveButton(Resource.String.ButtonNo);
                    dialog.SetNegativeButton(Resource.String.ButtonYes);
                    var innerResult = await dialog.Show();

                    if (innerResult == AsyncDialog.PosDialogResult.Negative)
                    {
                        // The typed address is passed back, so the retry starts from what the user
                        // entered rather than from the contact's address.
                        await this.EmailReceipt(editTextDialog.EditText.Text);
                    }
                    else
                    {
                        this.ReturnHome();
                    }
                }
            }
            else
            {
                // Cancelling the email prompt still ends the sale, since the transaction is
                // already posted.
                this.ReturnHome();
            }
        }

        /// <summary>
        /// Clearing AppData.Transaction ends this sale. ClearTop with SingleTop brings the existing
        /// home activity forward and closes the activities above it, this one included.
        /// </summary>
        void ReturnHome()
        {
            //All Clear
            AppData.Transaction = null;

            var retailActivity = new Intent();
            retailActivity.SetClass(base.Activity, typeof(RetailHomeActivity));
            retailActivity.AddFlags(ActivityFlags.ClearTop);
            retailActivity.AddFlags(ActivityFlags.SingleTop);
            StartActivity(retailActivity);
        }

        async void SaveTransaction()
        {
            // Deleting before saving leaves a single local copy holding the latest state.
            await transactionModel.DeleteLocalRetailTransaction();
            await transactionModel.SaveLocalRetailTransaction();
        }

        #region Push Notification broadcast

        public void BroadcastReceived(Intent intent)
        {
            var broadcastAction = intent.Action;
            switch (broadcastAction)
            {
                // Both update broadcasts only refresh the labels; the status isn't rechecked here.
                case Constants.BroadcastTransactionUpdated:
                case Constants.BroadcastRetailItemAddedToTransaction:
                    this.DisplayTransaction();
                    break;
            }
        }

        #endregion Push Notification broadcast

        #region Menu Options

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.payment_options, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Opens the tender line list. This fragment stays underneath and redraws its
                // totals in OnResume on return.
                case Resource.Id.action_tender_line_menu:
                    var tlActivity = new Intent();
                    tlActivity.SetClass(base.Activity, typeof(TenderLineActivity));
                    StartActivity(tlActivity);
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion Menu Options
    }
}
