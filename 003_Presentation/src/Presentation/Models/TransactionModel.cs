/*
 * Acts as the presentation-layer controller for the current point-of-sale retail transaction,
 * which lives in AppData.Transaction and is shared with the rest of the app. Each UI action
 * mutates that transaction, either directly or through TransactionService, and then broadcasts
 * Constants.TransactionUpdated or RetailItemAddedToTransaction so screens can refresh. Remote work
 * (calculate, suspend, retrieve, post, print, email) goes through the Omniservice repositories and
 * shows a progress dialog or indicator. Card payments run through
 * AppData.ExternalAccessoryManager: the terminal's response becomes a card tender line, the last
 * EFT id is kept in preferences, and RecoverLostTransactionDataAsync uses that id to reconcile a
 * payment or void whose response was lost. Most methods catch their own exceptions, report them
 * with dialogs or logs, and return false, null or an unknown placeholder instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Infrastructure.Data.SQLite;
using Infrastructure.ExternalAccessory.EFT;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using MelriVik.Omni.Domain.DataModel.Pos.Utils;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Activities.SelectVariant;
using Presentation.Dialogs;
using Presentation.Utils;
using Presentation.Utils.Utils;
using AuthorizationStatus = Infrastructure.ExternalAccessory.EFT.AuthorizationStatus;
using PaymentTransactionType = Infrastructure.ExternalAccessory.EFT.PaymentTransactionType;

namespace Presentation.Models {
    /// <summary>
    /// Builds local SQLite-backed services and remote repositories once per instance; every
    /// operation reads and replaces AppData.Transaction rather than holding its own copy.
    /// </summary>
    public class TransactionModel : BaseModel {

        /// <summary>
        /// Owns the local transaction logic; the remote repository fields below are passed into its
        /// calls whenever a web service round trip is needed.
        /// </summary>
        TransactionService transactionService;
        TenderTypeService tenderTypeService;
        /// <summary>
        /// Omniservice repository used for suspend, retrieve, post, calculate, print, email and
        /// search calls.
        /// </summary>
        IRemoteTransactionRepository remoteTransactionRepository;
        /// <summary>
        /// Omniservice terminal repository, passed alongside the transaction repository when
        /// suspending or posting.
        /// </summary>
        IRemoteTerminalRepository remoteTerminalRepository;

        public TransactionModel(Context context, IRefreshListener refreshListener = null)
            : base(context, refreshListener, true) {
            // TransactionRepository is passed for two separate constructor parameters, followed by
            // the terminal, user, currency, tender type and item repositories.
            transactionService = new TransactionService(new TransactionRepository(), new TransactionRepository(),
                                                        new TerminalRepository(), new UserRepository(),
                                                        new CurrencyRepository(), new TenderTypeRepository(),
                                                        new ItemRepository());
            tenderTypeService = new TenderTypeService(new TenderTypeRepository());
            remoteTransactionRepository = new MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions.TransactionRepository();
            remoteTerminalRepository = new MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Terminals.TerminalRepository();
        }

        #region Retail

        /// <summary>
        /// When the item has variants, control leaves this method: SelectVariantActivity is started
        /// with the item id and quantity, and the line is added later through the variant overload.
        /// Otherwise the item is added right away with no variant.
        /// </summary>
        public void AddItemToRetailTransaction(RetailItem item, decimal qty = 1) {
            RetailItemModel retailItemModel = new RetailItemModel(Context);
            bool hasVariant = retailItemModel.RetailItemHasVariant(item.Id);

            if (hasVariant) {
                Intent intent = new Intent();
                intent.SetClass(Context, typeof(SelectVariantActivity));
                intent.PutExtra("RetailItemId", item.Id);
                // Android intent extras have no decimal overload, so the quantity travels as a
                // double.
                intent.PutExtra("RetailItemQty", (double)qty);
                Context.StartActivity(intent);
                return;
            }

            AddItemToRetailTransaction(item, null, qty);
        }

        /// <summary>
        /// Re-reads the item from the local store by id and unit of measure, so the line uses
        /// stored data rather than the caller's copy. A lookup returning UnknownRetailItem adds
        /// nothing and broadcasts nothing. originalTransactionLineNo is forwarded unchanged to the
        /// service.
        /// </summary>
        public void AddItemToRetailTransaction(RetailItem item, VariantRegistration variant, decimal qty = 1, int originalTransactionLineNo = 0) {
            RetailItemModel model = new RetailItemModel(Context);
            item = model.GetRetailItemById(item.Id, item.UnitOfMeasure?.Id);

            if (!(item is UnknownRetailItem)) {
                // Creates a transaction only if none exists, so this call is safe before every
                // add.
                CreateRetailTransaction(); // Transaction service handles what happens whether there is a current transaction or not
                // Set after the reload, because GetRetailItemById returns a fresh object that has
                // no selected variant yet.
                item.SelectedVariant = variant;
                transactionService.AddItemToRetailTransaction(AppData.Transaction, item, qty, originalTransactionLineNo);
                SendBroadcast(Constants.RetailItemAddedToTransaction);
            }
        }

        /// <summary>
        /// The sale-line edits here all address the line by its LineNumber on the shared
        /// transaction and then broadcast TransactionUpdated so the basket view redraws.
        /// </summary>
        public void VoidSaleLine(SaleLine line) {
            AppData.Transaction.VoidLine(line.LineNumber);
            SendBroadcast(Constants.TransactionUpdated);
        }

        public void DecreaseSaleLineQty(SaleLine line) {
            AppData.Transaction.DecrementQty(line.LineNumber);
            SendBroadcast(Constants.TransactionUpdated);
        }

        public void IncreaseSaleLineQty(SaleLine line) {
            AppData.Transaction.IncrementQty(line.LineNumber);
            SendBroadcast(Constants.TransactionUpdated);
        }

        /// <summary>
        /// A percentage the transaction rejects as too high shows a specific message; any other
        /// failure goes to the general UI handler, and no broadcast is sent in either case.
        /// </summary>
        public void LineDiscountPercentage(SaleLine line, decimal percentage) {
            try {
                AppData.Transaction.SetManualDiscountPercentage(line.LineNumber, percentage);
                SendBroadcast(Constants.TransactionUpdated);
            } catch (LineDiscountPercentageTooHighException) {
                ShowDialog(Resource.String.txt_linediscount_percent_high, null);
            } catch (Exception ex) {
                HandleUIException(ex);
            }
        }

        /// <summary>
        /// Amount counterpart of the percentage discount; a discount larger than the line amount
        /// shows its own message instead of broadcasting.
        /// </summary>
        public void LineDiscountAmount(SaleLine line, decimal amount) {
            try {
                AppData.Transaction.SetManualDiscountAmount(line.LineNumber, amount);
                SendBroadcast(Constants.TransactionUpdated);
            } catch (LineDiscountHigherThanSaleLineAmountException) {
                ShowDialog(Resource.String.txt_linediscount_amount_high, null);
            } catch (Exception ex) {
                HandleUIException(ex);
            }
        }

        public void OverrideSaleLineQty(SaleLine line, decimal qty) {
            AppData.Transaction.SetQty(line.LineNumber, qty);
            SendBroadcast(Constants.TransactionUpdated);
        }

        public void OverrideSaleLinePrice(SaleLine line, decimal price) {
            AppData.Transaction.PriceOverride(line.LineNumber, price);
            SendBroadcast(Constants.TransactionUpdated);
        }

        /// <summary>
        /// Toggles rather than sets the flag, so two calls in a row cancel each other out.
        /// </summary>
        public void ReturnNextSaleLine() {
            AppData.Transaction.ReturnNextSaleLine = !AppData.Transaction.ReturnNextSaleLine;
            SendBroadcast(Constants.TransactionUpdated);
        }

        //Create/Open retail transaction
        private RetailTransaction CreateLocalRetailTransaction() {
            // The new transaction is bound to the terminal currently held by AppData.
            return transactionService.CreateRetailTransaction(AppData.TerminalGetCurrent(Context));
        }

        /// <summary>
        /// Creates a new RetailTransaction if there is no current transaction
        /// </summary>
        public void CreateRetailTransaction() {
            // Leaves an existing transaction untouched, so repeated calls never discard items
            // already added.
            if (AppData.Transaction == null) {
                AppData.Transaction = CreateLocalRetailTransaction();
            }
        }

        /// <summary>
        /// Stamps the four refund source references onto the current transaction, creating one
        /// first if needed; an already open transaction keeps its lines and simply receives these
        /// values.
        /// </summary>
        public void CreateRetailTransaction(string refundedReceiptNo, string refundedFromStoreNo, string refundedFromTerminalNo, string refundedFromTransNo) {
            CreateRetailTransaction();
            AppData.Transaction.RefundedReceiptNo = refundedReceiptNo;
            AppData.Transaction.RefundedFromStoreNo = refundedFromStoreNo;
            AppData.Transaction.RefundedFromTerminalNo = refundedFromTerminalNo;
            AppData.Transaction.RefundedFromTransNo = refundedFromTransNo;
        }

        /// <summary>
        /// Validates whether the given amount can be added to the current transaction as a card tender.
        /// </summary>
        /// <returns> A boolean indicating whether the card tender can be added to the transaction</returns>
        public async Task<bool> ValidateCardTenderCanBeAddedToTransaction(Money amount) {
            // The service decides against the tender types of the current terminal's store; any
            // exception is shown to the user and counted as not allowed.
            try {
                return transactionService.ValidateCardTenderCanBeAddedToTransaction(tenderTypeService, AppData.Transaction,
                    amount, AppData.TerminalGetCurrent(Context).Store.Id);
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }
            return false;
        }

        public void AddIncomeExpenseToTransaction(string accountNumber, decimal amount, string tenderLineReference) {
            // On EFTPoint terminals the call does nothing; on others the service returns the
            // transaction, which replaces AppData.Transaction.
            if ((TerminalType)AppData.TerminalGetCurrent(Context).TerminalType != TerminalType.EFTPoint) {
                AppData.Transaction = transactionService.AddIncomeExpenseToRetailTransaction(AppData.Transaction, accountNumber, amount, tenderLineReference);
            }
        }

        public void SetTransactionManualDiscountPercent(decimal percentage) {
            try {
                // The second argument selects the whole-transaction discount rather than a line.
                // Two domain exceptions map to specific messages: a percentage that is too high
                // and a transaction with zero gross amount.
                AppData.Transaction.SetManualDiscountPercentage(percentage, true);
                SendBroadcast(Constants.TransactionUpdated);
            } catch (TotalDiscountPercentageTooHighException) {
                ShowDialog(Resource.String.txt_totaldiscount_percent_high, null);
            } catch (TotalDiscountZeroGrossAmountException) {
                ShowDialog(Resource.String.txt_totaldiscount_zero, null);
            } catch (Exception ex) {
                HandleUIException(ex);
            }
        }

        public void SetTransactionTotalDiscountAmount(decimal amount) {
            try {
                // Total discount by amount; an amount above the transaction balance shows its own
                // message and nothing is broadcast.
                AppData.Transaction.SetManualDiscountAmount(amount, true);
                SendBroadcast(Constants.TransactionUpdated);
            } catch (TotalDiscountHigherThanTransactionBalanceException) {
                ShowDialog(Resource.String.txt_totaldiscount_amount_high, null);
            } catch (Exception ex) {
                HandleUIException(ex);
            }
        }

        /// <summary>
        /// Stores one tender line against the transaction id; failures are only logged, so a
        /// payment flow continues even if history saving fails.
        /// </summary>
        public void SaveTenderToHistory(RetailTransaction transaction, PaymentLine tenderLine) {
            try {
                transactionService.SaveTenderLineToTenderHistory(transaction.Id, tenderLine);
            } catch (Exception ex) {
                LogError(ex);
            }
        }

        /// <summary>
        /// Removes the locally stored unfinished copy of the current transaction;
        /// AppData.Transaction itself is left for the caller to clear. Errors are logged only.
        /// </summary>
        public async Task DeleteLocalRetailTransaction() { //Cancel Retail
            try {
                await transactionService.DeleteUnfinishedTransactionAsync(AppData.Transaction.Id, new ServiceContext());
            } catch (Exception ex) {
                LogError(ex);
            }
        }

        /// <summary>
        /// Persists the current transaction as unfinished, and does nothing when there is none;
        /// errors are logged, not shown.
        /// </summary>
        public async Task SaveLocalRetailTransaction() {
            try {
                if (AppData.Transaction != null) {
                    await transactionService.SaveUnfinishedTransactionAsync(AppData.Transaction);
                }
            } catch (Exception ex) {
                LogError(ex);
            }
        }


        public RetailTransaction LoadUnconcludedTransaction() {
            try {
                // Returns whatever unfinished transaction the local store holds; on failure the
                // error is shown and null is returned.
                return transactionService.GetUnfinishedTransaction(new ServiceContext());
            } catch (Exception ex) {
                HandleUIException(ex);
            }

            return null;
        }

        public void AddLoyaltyContactToTransaction(MemberContact contact) {
            // The second argument is forwarded to the transaction's AddLoyaltyContact; its effect
            // lives in the domain model.
            AppData.Transaction.AddLoyaltyContact(contact, true);
            SendBroadcast(Constants.TransactionUpdated);
        }

        public void RemoveLoyaltyContactFromTransaction() {
            AppData.Transaction.RemoveLoyaltyContact();
            SendBroadcast(Constants.TransactionUpdated);
        }

        // The member's posted transactions, by card
        public Task<List<LoyTransaction>> TransactionSearch(string cardId) {
            // Empty strings are passed for the two remaining search parameters, so only the card
            // id narrows the search; CallServiceAsync shows the loading text while it runs.
            return CallServiceAsync(Resource.String.LoyaltyContactLoadingTransaction, () => transactionService.TransactionSearchAsync(remoteTransactionRepository, cardId, "", ""));
        }

        public void AddCustomerToTransaction(Customer customer) {
            AppData.Transaction.AddCustomer(customer);
            SendBroadcast(Constants.TransactionUpdated);
        }

        public void RemoveCustomerFromTransaction() {
            AppData.Transaction.ClearCustomer();
            SendBroadcast(Constants.TransactionUpdated);
        }

        /// <summary>
        /// Asks for confirmation first; only the positive button proceeds to VoidTransaction, and
        /// cancel returns false.
        /// </summary>
        public async Task<bool> VoidTransactionWithConfirmation() {
            var dialog = new AsyncDialog(Context);
            dialog.SetMessage(Resource.String.txt_void_confirm)
                .SetPositiveButton(Resource.String.ok)
                .SetNegativeButton(Resource.String.cancel);
            var result = await dialog.Show();

            if (result == AsyncDialog.PosDialogResult.Sucess) {
                return await VoidTransaction();
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the transaction is gone afterwards, whether or not the void
        /// reached the server.
        /// </summary>
        public async Task<bool> VoidTransaction() {
            var dialog = new PosProgressDialog(Context);
            dialog.SetMessage(Context.Resources.GetString(Resource.String.txt_void_success));

            try {
                // With no sale lines nothing needs recording, so the local copy is deleted and the
                // transaction cleared without marking it void or posting it.
                if (AppData.Transaction.NumberOfSaleLines == 0) {
                    //Don't add transaction to history or post to remote because it is void
                    await DeleteLocalRetailTransaction();
                    AppData.Transaction = null;
                    return true;
                }

                // Marks the transaction void before posting, so the remote call posts it as a
                // voided transaction.
                AppData.Transaction.VoidTransaction();

                dialog.Show();

                // Posting runs with refundMode false and handleException false, so a failed post
                // shows no error dialog. Either way the transaction is cleared; on failure the
                // local unfinished copy is also deleted so it is not offered again.
                if (await PostRetailTransactionRemotelyAsync(false, false)) {
                    AppData.Transaction = null;
                } else {
                    await DeleteLocalRetailTransaction();
                    AppData.Transaction = null;
                }

                dialog.Dismiss();
            } catch (VoidingDueToTenderlinesExceptions) {
                ShowDialog(Resource.String.txt_void_transaction_closure_error, null);
                return false;
            } catch (Exception ex) {
                dialog.Dismiss();
                await HandleUIExceptionAsync(ex);
                return false;
            }

            return true;
        }

        //Transaction web service calls
        public async Task<List<SuspendedTransaction>> GetAllSuspendedTransactions(string storeId) {
            // Stays null when the service call fails, so callers must handle a null list as well
            // as an empty one.
            List<SuspendedTransaction> suspendedTransactions = null;

            ShowIndicator(true);

            try {
                suspendedTransactions = await transactionService.GetAllSuspendedTransactionsAsync(remoteTransactionRepository, storeId);
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }

            ShowIndicator(false);
            return suspendedTransactions;
        }

        /// <summary>
        /// Validates first, then asks for a name for the suspended transaction. Because validation
        /// already ran, the private method is told to skip it.
        /// </summary>
        public async Task<bool> SuspendTransactionRemotelyWithDialog() {
            if (ValidateTransactionCanBeSuspended()) {
                var dialog = new EditTextDialog(Context);
                dialog.SetMessage(Resource.String.txt_supendcurrtrans_name);
                dialog.SetPositiveButton(Resource.String.ok);
                dialog.SetNegativeButton(Resource.String.cancel);
                var result = await dialog.Show();

                if (result == AsyncDialog.PosDialogResult.Sucess) {
                    return await SuspendTransactionRemotelyAsync(dialog.EditText.Text, false);
                }
            }
            return false;
        }

        /// <summary>
        /// On success the suspended transaction is deleted locally and cleared from AppData, so the
        /// terminal starts empty; on failure the transaction stays current. The progress dialog is
        /// dismissed in finally on both paths.
        /// </summary>
        private async Task<bool> SuspendTransactionRemotelyAsync(string identifier, bool validateTransactionCanBeSuspended = true) {
            if (!validateTransactionCanBeSuspended || ValidateTransactionCanBeSuspended()) {
                var posProgressDialog = new PosProgressDialog(Context);
                posProgressDialog.SetMessage(Context.Resources.GetString(Resource.String.txt_suspendtransaction));
                posProgressDialog.Show();

                try {
                    await transactionService.SuspendRetailTransactionRemotelyAsync(remoteTransactionRepository,
                                                                                     remoteTerminalRepository,
                                                                                     AppData.Transaction, identifier);
                    await DeleteLocalRetailTransaction();
                    AppData.Transaction = null;
                    return true;
                } catch (Exception ex) {
                    await HandleUIExceptionAsync(ex);
                    return false;
                } finally {
                    posProgressDialog.Dismiss();
                }
            }
            return false;
        }

        public async Task<bool> GetSavedRetailTransactionRemotely(string identifier) {
            var success = false;
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.GetString(Resource.String.txt_retreive_transaction));
            progressDialog.Show();

            try {
                // The retrieved suspended transaction replaces AppData.Transaction outright and is
                // bound to the current terminal.
                AppData.Transaction = await transactionService.GetSuspendedRetailTransactionAsync(remoteTransactionRepository, identifier, AppData.TerminalGetCurrent(Context));
                success = true;
            } catch (Exception ex) {
                // The service exception may be wrapped, so the inner exception is checked;
                // not-found shows a specific message and anything else goes to the general
                // handler.
                if (base.GetInnerException(ex) is SuspendedTransactionNotFoundException) {
                    await ShowDialogAsync(Resource.String.txt_retrievetransaction_error);
                } else {
                    await HandleUIExceptionAsync(ex);
                }
            }

            progressDialog.Dismiss();
            return success;
        }

        /// <summary>
        /// Turns the service's validation exceptions into user messages: no transaction, no sale
        /// lines, or any other error. Returns true only when validation throws nothing.
        /// </summary>
        private bool ValidateTransactionCanBeSuspended() {
            try {
                transactionService.ValidateTransactionCanBeSuspendedRemotely(AppData.Transaction);
            } catch (SuspendNullTransactionException) {
                ShowDialog(Resource.String.txt_suspendtransaction_null, null);
                return false;
            } catch (SuspendWithNoSaleLinesException) {
                ShowDialog(Resource.String.txt_suspendtransaction_nosales, null);
                return false;
            } catch (Exception ex) {
                HandleUIException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refuses to post unless the transaction reports Closed for the given refund mode, showing
        /// a not-paid message. handleException false lets callers such as VoidTransaction suppress
        /// the error dialog and handle the false result themselves.
        /// </summary>
        public async Task<bool> PostRetailTransactionRemotelyAsync(bool refundMode, bool handleException = true) {
            if (AppData.Transaction.GetStatus(refundMode) != TransactionStatus.Closed) {
                await ShowDialogAsync(Resource.String.txt_posttransaction_notpaid);
                return false;
            }

            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.Resources.GetString(Resource.String.txt_posting));
            progressDialog.Show();

            try {
                // After a successful post the stored transaction and tender histories are cleared,
                // the posted transaction is saved as the new history entry, and the local
                // unfinished copy is deleted.
                var transaction = await transactionService.PostRetailTransactionRemotelyAsync(remoteTransactionRepository, remoteTerminalRepository, AppData.Transaction);
                transactionService.DeleteTransactionHistory();
                transactionService.DeleteTenderHistory();
                transactionService.SaveTransactionToHistory(transaction.Transaction);
                await DeleteLocalRetailTransaction();
                transactionService.DeleteTenderHistory();
                // AppData.Transaction is replaced with the posted transaction returned by the
                // server rather than cleared, so it stays available after posting.
                AppData.Transaction = transaction.Transaction;
                return true;
            } catch (Exception ex) {
                if (handleException) {
                    await HandleUIExceptionAsync(ex);
                }
            } finally {
                progressDialog.Dismiss();
            }
            return false;
        }

        /// <summary>
        /// Same Closed check as a normal post, always with refundMode false. It shows no progress
        /// dialog, saves nothing to history and leaves AppData.Transaction as it was after posting.
        /// </summary>
        public async Task<bool> PostPreCalcRetailTransactionRemotelyAsync() {
            if (AppData.Transaction.GetStatus(false) != TransactionStatus.Closed) {
                await ShowDialogAsync(Resource.String.txt_posttransaction_notpaid);
                return false;
            }

            try {
                var transaction = await transactionService.PostPreCalcRetailTransactionRemotelyAsync(remoteTransactionRepository, remoteTerminalRepository, AppData.Transaction);
                transactionService.DeleteTransactionHistory();
                transactionService.DeleteTenderHistory();
                await DeleteLocalRetailTransaction();
                return true;
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }
            return false;
        }

        /// <summary>
        /// Awaitable form of remote calculation: the server's result replaces the current
        /// transaction and no broadcast or indicator is used.
        /// </summary>
        public async Task<bool> CalculateRetailTransactionRemotelyAsync() {
            try {
                AppData.Transaction = (await transactionService.CalculateRetailTransactionRemotelyAsync(remoteTransactionRepository, AppData.Transaction)).Transaction;
                return true;
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }
            return false;
        }

        /// <summary>
        /// Fire-and-forget form for UI handlers; being async void, callers cannot await it, so
        /// every exception is caught inside. showDialog picks a modal progress dialog over the
        /// lighter indicator, and the same one is closed on both paths.
        /// </summary>
        public async void CalculateRetailTransactionRemotely(bool showDialog = false) {
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.Resources.GetString(Resource.String.txt_calculating));
            if (showDialog) {
                progressDialog.Show();
            } else {
                ShowIndicator(true);
            }

            try {
                // The recalculated transaction from the server replaces the local one before the
                // broadcast, so listeners see the new totals.
                AppData.Transaction = (await transactionService.CalculateRetailTransactionRemotelyAsync(remoteTransactionRepository, AppData.Transaction)).Transaction;
                SendBroadcast(Constants.TransactionUpdated);

                if (showDialog) {
                    progressDialog.Dismiss();
                } else {
                    ShowIndicator(false);
                }
            } catch (Exception ex) {
                HandleUIException(ex);

                if (showDialog) {
                    progressDialog.Dismiss();
                } else {
                    ShowIndicator(false);
                }
            }
        }

        /// <summary>
        /// Returns the printer name reported by the service, or an empty string when the user
        /// declines a retry. On failure the user can retry; the retry runs recursively without its
        /// own progress dialog and repeats for as long as the user keeps answering yes.
        /// </summary>
        public async Task<string> PrintTenderLineReceipt(PaymentLine tenderLine, bool printAsCopy, bool printCustomerReceiptCopy, bool printMerchantReceiptCopy, bool showProgressDialog = true) {
            var printerName = string.Empty;
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.GetString(Resource.String.txt_printing));
            if (showProgressDialog) {
                progressDialog.Show();
            }

            try {
                // The three flags are forwarded as given; the callers in this class choose
                // customer and merchant copies through them.
                printerName = await transactionService.PrintTenderReceiptAsync(remoteTransactionRepository, tenderLine, printAsCopy, printCustomerReceiptCopy, printMerchantReceiptCopy);
            } catch (Exception) {
                var dialog = new AsyncDialog(Context);
                dialog.SetMessage(Context.GetString(Resource.String.txt_printing_issue))
                    .SetPositiveButton(Resource.String.yes)
                    .SetNegativeButton(Resource.String.no);
                var result = await dialog.Show();

                if (result == AsyncDialog.PosDialogResult.Sucess) {
                    printerName = await PrintTenderLineReceipt(tenderLine, printAsCopy, printCustomerReceiptCopy, printMerchantReceiptCopy, false);
                } else {
                    printerName = string.Empty;
                }
            }

            // Closes the outer dialog only after any recursive retries finish, so one dialog
            // covers the whole attempt.
            progressDialog.Dismiss();
            return printerName;
        }

        /// <summary>
        /// Prints each tender line in order and returns the printer name from the last successful
        /// print. printed counts completed lines so a retry resumes where printing stopped.
        /// </summary>
        public async Task<string> PrintTenderLineReceipts(List<PaymentLine> tenderLines, bool printAsCopy, bool printCustomerReceiptCopy, bool printMerchantReceiptCopy, bool showProgressDialog = true) {
            var printerName = string.Empty;
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.GetString(Resource.String.txt_printing));
            if (showProgressDialog) {
                progressDialog.Show();
            }

            var printed = 0;
            try {
                foreach (var tenderLine in tenderLines) {
                    printerName = await transactionService.PrintTenderReceiptAsync(remoteTransactionRepository, tenderLine, printAsCopy, printCustomerReceiptCopy, printMerchantReceiptCopy);
                    printed++;
                }
            } catch (Exception) {
                var dialog = new AsyncDialog(Context);
                dialog.SetMessage(Context.GetString(Resource.String.txt_printing_issue))
                    .SetPositiveButton(Resource.String.yes)
                    .SetNegativeButton(Resource.String.no);
                var result = await dialog.Show();

                if (result == AsyncDialog.PosDialogResult.Sucess) {
                    // For example, with three lines and a failure on the second, printed is 1, so
                    // the retry receives the second and third lines only.
                    printerName = await PrintTenderLineReceipts(tenderLines.Skip(printed).ToList(), printAsCopy, printCustomerReceiptCopy, printMerchantReceiptCopy, false);
                } else {
                    printerName = string.Empty;
                }
            }

            progressDialog.Dismiss();
            return printerName;
        }

        public async Task<bool> PrintTransactionReceipt(RetailTransaction transaction) {
            var success = false;
            // Payment receipts are included with the transaction receipt only when the feature
            // flag is on; printNoTenderLines is always true here.
            var printPayments = MPOSFeatures.PrintPaymentReceiptsWithRetailTransactionReceipt;
            var printNoTenderLines = true;
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.Resources.GetString(Resource.String.txt_txt_transactionReceipt));
            progressDialog.Show();

            try {
                // The receipt is identified on the server by store id, terminal id and transaction
                // number taken from the given transaction, not from AppData.
                await transactionService.PrintReceiptAsync(remoteTransactionRepository, transaction.Terminal.Store.Id, transaction.Terminal.Id, transaction.TransactionNumber, printPayments, printNoTenderLines);
                success = true;
            } catch (Exception ex) {
                // The second argument is passed to the UI handler on both printing and email
                // failures; the method then returns false.
                await HandleUIExceptionAsync(ex, false);
            } finally {
                progressDialog.Dismiss();
            }
            return success;
        }

        public async Task<bool> EmailReceipt(string email, RetailTransaction transaction) {
            var success = false;
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.Resources.GetString(Resource.String.txt_email_Receipt));
            progressDialog.Show();

            try {
                await transactionService.EmailReceiptAsync(remoteTransactionRepository, transaction, email);
                success = true;
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex, false);
            } finally {
                progressDialog.Dismiss();
            }
            return success;
        }

        /// <summary>
        /// Returns null both when nothing is found and when the lookup fails, after the error is
        /// shown.
        /// </summary>
        public async Task<LoyTransaction> GetTransactionByReceiptNumber(string receiptNumber) {
            LoyTransaction transaction = null;
            try {
                transaction = await transactionService.GetTransactionByReceiptNumberAsync(remoteTransactionRepository, receiptNumber);
            } catch (Exception ex) {
                HandleUIException(ex);
            }
            return transaction;
        }

        public async Task CalculateRefundTransaction() {
            ShowIndicator(true);

            try {
                // The server's refund calculation replaces the current transaction; a failure
                // leaves it unchanged.
                AppData.Transaction = await transactionService.CalculateRefundTransactionAsync(remoteTransactionRepository, AppData.Transaction);
            } catch (Exception ex) {
                HandleUIException(ex);
            }

            ShowIndicator(false);
        }

        /// <summary>
        /// Sends a card payment request to the external terminal for amount, after the same tender
        /// validation used elsewhere. Any amount above the outstanding balance is reported as cash
        /// back, and tax is estimated from the transaction's own totals.
        /// </summary>
        public async Task<bool> RequestExternalAccessoryPayment(decimal amount) {
            if (await ValidateCardTenderCanBeAddedToTransaction(new Money(amount, AppData.Transaction.Terminal.Store.Currency))) {
                //Calculating the tax rate from the transaction. Unfortunetly this is not sent and given to us from the response, we have to calculate it manually.
                var taxRate = AppData.Transaction.GrossAmount.Value == AppData.Transaction.IncomeExpenseAmount.Value ? 0m : AppData.Transaction.TaxAmount.Value / (AppData.Transaction.GrossAmount.Value - AppData.Transaction.IncomeExpenseAmount.Value);
                var breakdown = new AmountBreakdown {
                    TotalAmount = amount
                };

                // The balance is taken as an absolute value. Continuing the example with balance
                // 110 and amount 150, the base is 110, cash back is 40 and tax is about 0.0909 ×
                // 110 = 10. An amount of 50 gives base 50 and tax about 4.55.
                if (amount > Math.Abs(AppData.Transaction.BalanceAmount.Value)) {
                    breakdown.BaseAmount = Math.Abs(AppData.Transaction.BalanceAmount.Value);
                    breakdown.CashBackAmount = amount - Math.Abs(AppData.Transaction.BalanceAmount.Value);
                    breakdown.TaxAmount = taxRate * Math.Abs(AppData.Transaction.BalanceAmount.Value);
                } else {
                    breakdown.BaseAmount = amount;
                    breakdown.TaxAmount = taxRate * Math.Abs(amount);
                }

                var response = await AppData.ExternalAccessoryManager.RequestPaymentAsync(Context, new PaymentRequest {
                    AmountBreakdown = breakdown,
                    CurrencyCode = AppData.Transaction.Terminal.Store.Currency.Id,
                    OfflinePayment = false,
                    TransactionId = AppData.Transaction.Id
                });

                // The terminal's response, which may be null, is turned into tender lines by
                // ProcessPaymentResponse.
                return await ProcessPaymentResponse(response);
            }

            return false;
        }

        /// <summary>
        /// Turns a terminal payment response into a card tender line. A null response triggers
        /// recovery when the transaction is flagged as possibly missing payment data. An Error
        /// status shows a failure dialog. Other statuses record the EFT id, add the tender and
        /// branch on Offline, Cancelled or Sucessful. printReceipts false suppresses the print
        /// prompts during recovery.
        /// </summary>
        async Task<bool> ProcessPaymentResponse(PaymentResponse paymentResponse, bool printReceipts = true) {
            //We got and paymentresponse
            if (paymentResponse != null) {
                //If the authorization status was error
                if (paymentResponse.AuthorizationStatus == AuthorizationStatus.Error) {
                    var dialog = new AsyncDialog(Context);
                    dialog.SetMessage(Context.GetString(Resource.String.txt_eftfailed_error)).SetPositiveButton(Resource.String.ok);
                    await dialog.Show();
                } else {
                    // Saved before anything else so RecoverLostTransactionDataAsync can compare it
                    // with the terminal's last transaction if the app stops midway.
                    PreferenceUtils.SetString(Context, Constants.LastEftTransactionId, paymentResponse.EftPaymentInfo.eftTransactionId);

                    // If the tender cannot be added, the payment just authorized is voided on the
                    // terminal with the same amount, EFT id and card type, so the charge does not
                    // stand without a matching tender line.
                    if (!AddCardTender(new Money(paymentResponse.AmountBreakdown.TotalAmount, AppData.Transaction.Terminal.Store.Currency), AppData.Transaction, paymentResponse.EftPaymentInfo.authCode, paymentResponse.EftPaymentInfo.cardNumber, paymentResponse.EftPaymentInfo.cardType, paymentResponse.EftPaymentInfo.eftMessage, paymentResponse.EftPaymentInfo.eftTransactionId, paymentResponse.EftPaymentInfo.eftVerificationMethod, paymentResponse.AuthorizationStatus, MelriVik.Omni.Domain.DataModel.Pos.Payments.PaymentTransactionType.Sale, paymentResponse.CustomerReceipt, paymentResponse.MerchantReceipt)) {
                        await AppData.ExternalAccessoryManager.RequestVoidAsync(Context, new VoidRequest {
                            TransactionId = AppData.Transaction.Id,
                            Amount = paymentResponse.AmountBreakdown.TotalAmount,
                            EftTransactionIdentifier = paymentResponse.EftPaymentInfo.eftTransactionId,
                            PaymentType = paymentResponse.EftPaymentInfo.cardType
                        });
                        return false;
                    }
                    // The card tender just added is taken as the last tender line and saved to
                    // tender history.
                    SaveTenderToHistory(AppData.Transaction, AppData.Transaction.TenderLines.Last());

                    // The three status branches differ only in the dialog title, which receipt
                    // copies they print and the surcharge step. Each ends by deleting and
                    // re-saving the local unfinished copy so the stored state matches the
                    // transaction with its new tender, then returns true.
                    if (paymentResponse.AuthorizationStatus == AuthorizationStatus.Offline) {
                        // Prompts only when payment receipts are not printed with the transaction
                        // receipt and the caller allows prompting; yes prints the customer copy
                        // only.
                        if (MPOSFeatures.PrintPaymentReceiptsWithRetailTransactionReceipt == false && printReceipts) {
                            var dialog = new AsyncDialog(Context);
                            dialog.SetTitle(Resource.String.txt_offlineReceipt).SetMessage(Context.GetString(Resource.String.txt_printasktitle)).SetPositiveButton(Resource.String.yes).SetNegativeButton(Resource.String.no);
                            var result = await dialog.Show();

                            if (result == AsyncDialog.PosDialogResult.Sucess) {
                                await PrintTenderLineReceipt(AppData.Transaction.TenderLines.Last(), false, true, false, true);
                            }
                        }

                        await DeleteLocalRetailTransaction();
                        await SaveLocalRetailTransaction();
                        return true;
                    }
                    else if (paymentResponse.AuthorizationStatus == AuthorizationStatus.Cancelled) {
                        // Cancelled responses still keep the tender line added above; the prompt
                        // offers the customer copy under the void receipt title.
                        if (MPOSFeatures.PrintPaymentReceiptsWithRetailTransactionReceipt == false && printReceipts) {
                            var dialog = new AsyncDialog(Context);
                            dialog.SetTitle(Resource.String.txt_voidReceipt).SetMessage(Context.GetString(Resource.String.txt_printasktitle)).SetPositiveButton(Resource.String.yes).SetNegativeButton(Resource.String.no);
                            var result = await dialog.Show();

                            if (result == AsyncDialog.PosDialogResult.Sucess) {
                                await PrintTenderLineReceipt(AppData.Transaction.TenderLines.Last(), false, true, false, true);
                            }
                        }

                        await DeleteLocalRetailTransaction();
                        await SaveLocalRetailTransaction();
                        return true;
                    }
                    else if (paymentResponse.AuthorizationStatus == AuthorizationStatus.Sucessful) {
                        // For a successful payment the merchant copy is always printed when
                        // prompting applies; yes adds the customer copy as well.
                        if (MPOSFeatures.PrintPaymentReceiptsWithRetailTransactionReceipt == false && printReceipts) {
                            var dialog = new AsyncDialog(Context);
                            dialog.SetTitle(Resource.String.txt_paymentReceipt).SetMessage(Context.GetString(Resource.String.txt_printasktitle)).SetPositiveButton(Resource.String.yes).SetNegativeButton(Resource.String.no);
                            var result = await dialog.Show();

                            if (result == AsyncDialog.PosDialogResult.Sucess) {
                                await PrintTenderLineReceipt(AppData.Transaction.TenderLines.Last(), false, true, true, true);
                            } else {
                                await PrintTenderLineReceipt(AppData.Transaction.TenderLines.Last(), false, false, true, true);
                            }
                        }

                        //Check if we have any payment surchage configured and if the EFT amount has additional surcharge amount (complex cards)
                        if (paymentResponse.AmountBreakdown.SurchargeAmount > 0) {
                            // The surcharge becomes an income/expense line whose tender reference
                            // is the EFT transaction id; HandleVoidResponse later finds it by that
                            // id and voids it along with the card tender.
                            AddIncomeExpenseToTransaction("1", paymentResponse.AmountBreakdown.SurchargeAmount, paymentResponse.EftPaymentInfo.eftTransactionId);
                        }

                        await DeleteLocalRetailTransaction();
                        await SaveLocalRetailTransaction();
                        return true;
                    }
                }
            } else if (AppData.Transaction.CouldHaveLostPaymentData) {
                //If we do not, do a get transaction with the last used transaction id and see what happened
                await RecoverLostTransactionDataAsync();
            }
            // Reached on an Error status, on any status other than the three handled, or after
            // recovery; recovery's own result is not passed on.
            return false;
        }

        /// <summary>
        /// EFT tender lines are voided on the terminal first and only recorded once the terminal
        /// approves; other tender types are voided locally at once. Exceptions are shown and yield
        /// false.
        /// </summary>
        public async Task<bool> VoidTenderLine(PaymentLine tenderLine) {
            var success = false;

            try {
                if (tenderLine.Payment.TenderType.Function == TenderTypeFunction.EftPayment) {
                    var response = await AppData.ExternalAccessoryManager.RequestVoidAsync(Context, new VoidRequest {
                        TransactionId = AppData.Transaction.Id,
                        Amount = tenderLine.Payment.Amount.Value,
                        EftTransactionIdentifier = tenderLine.Payment.EFTTransactionId,
                        PaymentType = tenderLine.Payment.CardType
                    });

                    // Builds the void request from the original payment's amount, EFT id and card
                    // type, so the terminal reverses that exact transaction.
                    success = await HandleVoidResponse(response, tenderLine);
                } else {
                    AppData.Transaction.VoidTenderLine(tenderLine.LineNumber);
                    success = true;
                }
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }

            return success;
        }

        /// <summary>
        /// Applies an approved void: a Void-type card tender line is added, the linked surcharge
        /// line and the original tender line are voided, the transaction is saved, and a receipt
        /// may be printed. Nothing changes, and false is returned, when the void is not Sucessful
        /// or the line has no payment.
        /// </summary>
        public async Task<bool> HandleVoidResponse(VoidResponse voidResult, PaymentLine tenderLine, bool printReceipts = true) {
            var success = false;

            if (tenderLine.Payment != null) {
                if (voidResult.AuthorizationStatus == AuthorizationStatus.Sucessful) {
                    // Overwrites the stored last EFT id with the void's id, so later recovery
                    // compares against the void rather than the original sale.
                    PreferenceUtils.SetString(Context, Constants.LastEftTransactionId, voidResult.EftPaymentInfo.eftTransactionId);

                    AddCardTender(new Money(voidResult.AmountBreakdown.TotalAmount, AppData.Transaction.Terminal.Store.Currency), AppData.Transaction, voidResult.EftPaymentInfo.authCode,
                        voidResult.EftPaymentInfo.cardNumber, voidResult.EftPaymentInfo.cardType, voidResult.EftPaymentInfo.eftMessage,
                        voidResult.EftPaymentInfo.eftTransactionId, voidResult.EftPaymentInfo.eftVerificationMethod, voidResult.AuthorizationStatus, MelriVik.Omni.Domain.DataModel.Pos.Payments.PaymentTransactionType.Void, voidResult.CustomerReceipt, voidResult.MerchantReceipt);

                    //Void related IncomeExpenseLines also
                    var incomeExpenseLine = AppData.Transaction.IncomeExpenseLines.Find(x => x.TenderLineReference == tenderLine.Payment.EFTTransactionId);

                    if (incomeExpenseLine != null) {
                        incomeExpenseLine.Void();
                    }

                    AppData.Transaction.VoidTenderLine(tenderLine.LineNumber);
                    // Saves before writing tender history so the stored transaction already
                    // contains the void line; the last tender line is then recorded.
                    await SaveLocalRetailTransaction();
                    SaveTenderToHistory(AppData.Transaction, AppData.Transaction.TenderLines.Last());

                    if (printReceipts) {
                        var dialog = new AsyncDialog(Context);
                        dialog.SetMessage(Resource.String.txt_eft_printvoidreceipt_ask).SetPositiveButton(Resource.String.yes).SetNegativeButton(Resource.String.no);
                        var result = await dialog.Show();

                        if (result == AsyncDialog.PosDialogResult.Sucess) {
                            await PrintTenderLineReceipt(AppData.Transaction.TenderLines.Last(), false, true, false, true);
                        }
                    }
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Reconciles the transaction with the terminal's last transaction when the app may have
        /// missed a payment response. Returns true when there is nothing to recover or the state
        /// already matches, and sets CouldHaveLostPaymentData to the opposite of the result so an
        /// unresolved case is retried later.
        /// </summary>
        public async Task<bool> RecoverLostTransactionDataAsync() {
            var success = false;
            var lastEftTransactionId = PreferenceUtils.GetString(Context, Constants.LastEftTransactionId, "");
            // With no stored EFT id there is nothing to compare against, so recovery counts as
            // done.
            if (!string.IsNullOrEmpty(lastEftTransactionId)) {
                var lastPayment = await AppData.ExternalAccessoryManager.GetPreviousTransactionAsync(Context, "");
                if (lastPayment != null) {
                    // A Sale whose id differs from the stored one was never processed here; an
                    // equal id means it was already handled.
                    if (lastPayment.TransactionType == PaymentTransactionType.Sale) {
                        if (lastPayment.EftPaymentInfo.eftTransactionId != lastEftTransactionId) {
                            if (lastPayment.AuthorizationStatus != AuthorizationStatus.Error) {
                                //Try to issue a payment but provide the oldenty payment response (the recovered one) to give the aftrmath response
                                await ProcessPaymentResponse(new PaymentResponse {
                                    EftPaymentInfo = lastPayment.EftPaymentInfo,
                                    AmountBreakdown = lastPayment.AmountBreakdown,
                                    CustomerReceipt = lastPayment.CustomerReceipt,
                                    MerchantReceipt = lastPayment.MerchantReceipt,
                                    TransactionId = lastPayment.TransactionId,
                                    AuthorizationStatus = lastPayment.AuthorizationStatus
                                }, false);
                                
                                //If the last payment went successful && not settled && does not have any receipts, void it - we need to retry
                                if (lastPayment.AuthorizationStatus == AuthorizationStatus.Sucessful
                                    && lastPayment.Settled == false
                                    && lastPayment.CustomerReceipt == null
                                    && lastPayment.MerchantReceipt == null
                                    && AppData.Transaction.TenderLines.FirstOrDefault(x => x.Payment.TenderType.Function == TenderTypeFunction.EftPayment && x.Payment.EFTTransactionId == lastPayment.EftPaymentInfo.eftTransactionId) != null) {
                                    success = await VoidTenderLine(AppData.Transaction.TenderLines.Last());
                                }
                            } else {
                                // A recovered sale with Error status leaves success false, so the
                                // transaction stays flagged as possibly missing payment data.
                                success = false;
                            }
                        } else {
                            success = true;
                        }
                    } else if (lastPayment.TransactionType == PaymentTransactionType.Void) {
                        // Finds the EFT sale tender line that the terminal's last void refers to,
                        // by EFT id and Sale transaction type.
                        var tenderLine = AppData.Transaction.TenderLines.FirstOrDefault(
                            x => x.Payment.TenderType.Function == TenderTypeFunction.EftPayment &&
                            x.Payment.EFTTransactionId == lastPayment.EftPaymentInfo.eftTransactionId &&
                            x.Payment.TransactionType == MelriVik.Omni.Domain.DataModel.Pos.Payments.PaymentTransactionType.Sale);
                        //If query last transaction is a void, the void has not worked. We need to perform void again
                        if (tenderLine != null && tenderLine.Voided == false) {
                            success = await HandleVoidResponse(new VoidResponse {
                                EftPaymentInfo = lastPayment.EftPaymentInfo,
                                AmountBreakdown = lastPayment.AmountBreakdown,
                                CustomerReceipt = lastPayment.CustomerReceipt,
                                MerchantReceipt = lastPayment.MerchantReceipt,
                                TransactionId = lastPayment.TransactionId,
                                AuthorizationStatus = lastPayment.AuthorizationStatus,
                            }, tenderLine);
                        } else {
                            success = true;
                        }
                    }
                }
            } else {
                success = true;
            }

            // Any path that leaves success false keeps the flag set, so ProcessPaymentResponse
            // will try recovery again on the next null response.
            AppData.Transaction.CouldHaveLostPaymentData = success == false;

            return success;
        }

        /// <summary>
        /// Async lookup that returns null after showing the error, unlike the synchronous
        /// GetTenderTypeByName, which returns an unknown tender type instead.
        /// </summary>
        public async Task<TenderType> GetTenderTypeByNameAsync(TenderTypeName name, string storeId) {
            TenderType tenderType = null;

            try {
                tenderType = await tenderTypeService.GetTenderTypeByNameAsync(name, storeId);
            } catch (Exception ex) {
                await HandleUIExceptionAsync(ex);
            }

            return tenderType;
        }

        /// <summary>
        /// Each Add*Tender method resolves the tender type for the current terminal's store, builds
        /// a payment stamped with UTC time plus the store, terminal and staff ids of that terminal,
        /// and adds it to the given transaction. Any failure is shown and yields false.
        /// </summary>
        public bool AddCashTender(PayableTransaction transaction, Money amount) {
            var result = true;
            try {
                var tenderType = tenderTypeService.GetTenderTypeByName(TenderTypeName.Cash, AppData.TerminalGetCurrent(Context).Store.Id);
                var payment = new MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment {
                    Amount = amount,
                    TenderType = tenderType,
                    DateTime = DateTime.UtcNow,
                    StoreId = AppData.TerminalGetCurrent(Context).Store.Id,
                    TerminalId = AppData.TerminalGetCurrent(Context).Id,
                    StaffId = AppData.TerminalGetCurrent(Context).Staff.Id,
                };
                transaction.AddTenderLine(payment);
            } catch (Exception ex) {
                HandleUIException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The tender type is looked up by the currency id rather than by name, and the exchange
        /// rate travels with the payment to the transaction's currency tender method.
        /// </summary>
        public bool AddCurrencyTender(PayableTransaction transaction, decimal amount, MelriVik.Omni.Domain.DataModel.Base.Setup.Currency currency, CurrencyExchRate currencyExchRate) {
            var result = true;
            try {
                var tenderType = tenderTypeService.GetTenderTypeByCurrencyCode(currency.Id, AppData.TerminalGetCurrent(Context).Store.Id);
                var payment = new MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment {
                    Amount = new Money(amount, currency),
                    TenderType = tenderType,
                    DateTime = DateTime.UtcNow,
                    StoreId = AppData.TerminalGetCurrent(Context).Store.Id,
                    TerminalId = AppData.TerminalGetCurrent(Context).Id,
                    StaffId = AppData.TerminalGetCurrent(Context).Staff.Id,
                    CurrencyExchRate = currencyExchRate
                };
                transaction.AddCurrencyTenderLine(payment);
            } catch (Exception ex) {
                HandleUIException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Points tender: the amount is passed as given and the exchange rate goes with the payment
        /// to AddPointTenderLine.
        /// </summary>
        public bool AddPointTender(PayableTransaction transaction, Money amount, CurrencyExchRate currencyExchRate) {
            var result = true;
            try {
                var tenderType = tenderTypeService.GetTenderTypeByName(TenderTypeName.Points, AppData.TerminalGetCurrent(Context).Store.Id);
                var payment = new MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment {
                    Amount = amount,
                    TenderType = tenderType,
                    DateTime = DateTime.UtcNow,
                    StoreId = AppData.TerminalGetCurrent(Context).Store.Id,
                    TerminalId = AppData.TerminalGetCurrent(Context).Id,
                    StaffId = AppData.TerminalGetCurrent(Context).Staff.Id,
                    CurrencyExchRate = currencyExchRate
                };
                transaction.AddPointTenderLine(payment);
            } catch (Exception ex) {
                HandleUIException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Full card tender used for terminal responses, carrying the EFT details, authorization
        /// status and transaction type (Sale or Void). Receipt lines are joined into text blocks
        /// and stored as two ReceiptInfo entries.
        /// </summary>
        public bool AddCardTender(Money amount, PayableTransaction transaction, string authCode, string cardNumber, string cardType, string eftMessage, string eftTransactionId, MelriVik.Omni.Domain.DataModel.Pos.Payments.VerificationMethod eftVerificationMethod, MelriVik.Omni.Domain.DataModel.Pos.Payments.AuthorizationStatus authorizationStatus, MelriVik.Omni.Domain.DataModel.Pos.Payments.PaymentTransactionType paymentTransactionType, List<string> customerReceipt, List<string> merchantReceipt) {
            var result = true;

            try {
                var tenderType = tenderTypeService.GetTenderTypeByName(TenderTypeName.Card, AppData.TerminalGetCurrent(Context).Store.Id);
                var payment = new MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment {
                    Amount = amount,
                    TenderType = tenderType,
                    DateTime = DateTime.UtcNow,
                    StoreId = AppData.TerminalGetCurrent(Context).Store.Id,
                    TerminalId = AppData.TerminalGetCurrent(Context).Id,
                    StaffId = AppData.TerminalGetCurrent(Context).Staff.Id,
                    AuthenticationCode = authCode,
                    CardNumber = cardNumber,
                    CardType = cardType,
                    EFTMessage = eftMessage,
                    EFTTransactionId = eftTransactionId,
                    VerificationMethod = eftVerificationMethod,
                    AuthorizationStatus = authorizationStatus,
                    TransactionType = paymentTransactionType,
                    ReceiptInfo = new List<MelriVik.Omni.Domain.DataModel.Pos.Payments.ReceiptInfo>()
                };

                // Each receipt line gets a trailing newline; a null receipt list leaves its text
                // empty, but both ReceiptInfo entries are always added.
                string customTmpReceipt = string.Empty;
                string merchTmpReceipt = string.Empty;
                if (customerReceipt != null) {
                    foreach (var line in customerReceipt) {
                        customTmpReceipt += line + Environment.NewLine;
                    }
                }
                if (merchantReceipt != null) {
                    foreach (var line in merchantReceipt) {
                        merchTmpReceipt += line + Environment.NewLine;
                    }
                }
                // Key "0" holds the customer receipt text and key "1" the merchant text.
                payment.ReceiptInfo.Add(new MelriVik.Omni.Domain.DataModel.Pos.Payments.ReceiptInfo("0", customTmpReceipt));
                payment.ReceiptInfo.Add(new MelriVik.Omni.Domain.DataModel.Pos.Payments.ReceiptInfo("1", merchTmpReceipt));
                transaction.AddTenderLine(payment);
            } catch (Exception ex) {
                HandleUIException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Card tender with no EFT data, for card payments taken without a terminal response.
        /// </summary>
        public bool AddCardTender(PayableTransaction transaction, Money amount) {
            var result = true;
            try {
                var tenderType = tenderTypeService.GetTenderTypeByName(TenderTypeName.Card, AppData.TerminalGetCurrent(Context).Store.Id);
                var payment = new MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment {
                    Amount = amount,
                    TenderType = tenderType,
                    DateTime = DateTime.UtcNow,
                    StoreId = AppData.TerminalGetCurrent(Context).Store.Id,
                    TerminalId = AppData.TerminalGetCurrent(Context).Id,
                    StaffId = AppData.TerminalGetCurrent(Context).Staff.Id
                };
                transaction.AddTenderLine(payment);
            } catch (Exception ex) {
                HandleUIException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Asks the transaction for its change-back payment, adds it as a tender line and returns
        /// it so the caller can show the amount.
        /// </summary>
        public MelriVik.Omni.Domain.DataModel.Pos.Payments.Payment CashBack(PayableTransaction transaction) {
            var payment = transaction.GetChangeBackPayment();
            transaction.AddTenderLine(payment);
            return payment;
        }

        /// <summary>
        /// Failures return an UnknownTenderType instead of throwing, so callers must check for it
        /// rather than for null.
        /// </summary>
        public TenderType GetTenderTypeByName(TenderTypeName name) {
            try {
                return tenderTypeService.GetTenderTypeByName(name, AppData.TerminalGetCurrent(Context).Store.Id);
            } catch (Exception ex) {
                HandleUIException(ex, false);
                return new UnknownTenderType("");
            }
        }

        /// <summary>
        /// On failure the placeholder UnknownTenderType carries the requested id.
        /// </summary>
        public TenderType GetTenderTypeById(string tenderId) {
            try {
                return tenderTypeService.GetTenderById(tenderId, AppData.TerminalGetCurrent(Context).Store.Id);
            } catch (Exception ex) {
                HandleUIException(ex, false);
                return new UnknownTenderType(tenderId);
            }
        }

        #endregion
    }
}
