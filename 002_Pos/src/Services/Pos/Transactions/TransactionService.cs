/*
 * Coordinates point-of-sale retail and hospitality transactions between the app and its local and
 * remote repositories. It creates transactions with price and tax calculators, forwards edits to
 * the transaction objects, and passes calculate, suspend, post, print, email and history requests
 * to the repositories. The repositories held by the constructor serve local storage and are also
 * handed to several remote calls, while each remote operation receives its remote repository as a
 * parameter. Retail post and suspend calls first assign a receipt number from the terminal service
 * when the transaction has none. After the repository call returns they record that number in the
 * app settings, so the next generation can pass it as the previous ID. Hospitality results from
 * the server pass through a step that rebuilds lines holding unknown items, and async variants run
 * the synchronous methods on a background task.
 */
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.Menu;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.Services.Pos.Staffs;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using Plugin.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain;

namespace MelriVik.Omni.Domain.Services.Pos.Transactions
{
    public class TransactionService
    {
        /// <summary>
        /// Settings key under which the last assigned receipt number is kept between calls;
        /// GenerateReceiptID reads it and the retail post and suspend methods write it.
        /// </summary>
        public const string PreviousReceiptIDKey = "PreviousReceiptID";

        /// <summary>
        /// Local repository used directly by this class for calculators, price checks, transaction
        /// and tender history and unfinished transactions; unlike the other fields it is not
        /// readonly.
        /// </summary>
        private ILocalTransactionRepository iRepository;
        /// <summary>
        /// This and the next five repositories are not queried in this class; they are passed along
        /// to remote repository calls that build or return full retail transactions.
        /// </summary>
        private readonly ILocalTransactionRepository localTransactionRepository;
        private readonly ILocalTerminalRepository terminalRepository;
        private readonly IStaffRepository staffRepository;
        private readonly ICurrencyRepository currencyRepository;
        private readonly ITenderTypeRepository tenderTypeRepository;
        private readonly ILocalItemRepository itemRepository;

        /// <summary>
        /// Stores each repository as given with no null checks, so a missing repository surfaces
        /// only when a method uses it.
        /// </summary>
        public TransactionService(ILocalTransactionRepository iRepository,
                                  ILocalTransactionRepository localTransactionRepository,
                                  ILocalTerminalRepository terminalRepository,
                                  IStaffRepository staffRepository,
                                  ICurrencyRepository currencyRepository,
                                  ITenderTypeRepository tenderTypeRepository,
                                  ILocalItemRepository itemRepository)
        {
            this.iRepository = iRepository;
            this.localTransactionRepository = localTransactionRepository;
            this.terminalRepository = terminalRepository;
            this.staffRepository = staffRepository;
            this.currencyRepository = currencyRepository;
            this.tenderTypeRepository = tenderTypeRepository;
            this.itemRepository = itemRepository;
        }

        public LoyTransaction GetTransactionByReceiptNumber(IRemoteTransactionRepository remoteRepository, string receiptNumber)
        {
            return remoteRepository.GetTransactionByReceiptNumber(receiptNumber);
        }

        /// <summary>
        /// Private, and reached only through CalculateRefundTransactionAsync; only the Transaction
        /// of the remote action result is returned to the caller.
        /// </summary>
        private RetailTransaction CalculateRefundTransaction(IRemoteTransactionRepository remoteRepository, RetailTransaction retailTransaction)
        {
            return remoteRepository.CalculateRefundTransaction(retailTransaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository).Transaction;
        }

        /// <summary>
        /// Each call builds new price and tax calculators over iRepository, so transactions created
        /// here do not share calculator instances.
        /// </summary>
        public RetailTransaction CreateRetailTransaction(Terminal terminal)
        {
            return new RetailTransaction(terminal, new DefaultPriceCalculator(iRepository), new VATTaxCalculator(iRepository));
        }

        public HospTransaction CreateHospTransaction(Terminal terminal, HospDiningTable diningTable, HospType hosptype)
        {
            // Copies the table's Id, Caption, NumberOfCovers and SeatingCapacity plus the
            // hospitality type Id into the new transaction; a null table or type throws
            // NullReferenceException here.
            return new HospTransaction(terminal, new DefaultPriceCalculator(iRepository), new VATTaxCalculator(iRepository), diningTable.Id, diningTable.Caption, diningTable.NumberOfCovers, diningTable.SeatingCapacity, hosptype.Id);
        }

        /// <summary>
        /// These Add methods change the transaction passed in and return that same instance, so
        /// callers can chain calls without a copy being made.
        /// </summary>
        public RetailTransaction AddCustomerToRetailTransaction(RetailTransaction transaction, Customer customer)
        {
            transaction.AddCustomer(customer, true);
            return transaction;
        }

        /// <summary>
        /// originalTransactionLineNo defaults to 0 and is forwarded unchanged to AddSaleLine.
        /// </summary>
        public RetailTransaction AddItemToRetailTransaction(RetailTransaction transaction, RetailItem item, decimal quantity, int originalTransactionLineNo = 0)
        {
            transaction.AddSaleLine(item, quantity, originalTransactionLineNo);
            return transaction;
        }

        /// <summary>
        /// The account number, amount and tender line reference are forwarded unchanged to
        /// AddIncomeExpenseLine.
        /// </summary>
        public RetailTransaction AddIncomeExpenseToRetailTransaction(RetailTransaction transaction, string accountNumber, decimal amount, string tenderLineReference)
        {
            transaction.AddIncomeExpenseLine(accountNumber, amount, tenderLineReference);
            return transaction;
        }

        /// <summary>
        /// Takes a plain Item and a seat id, unlike the retail variant, which takes a RetailItem
        /// and an original line number.
        /// </summary>
        public HospTransaction AddItemToHospTransaction(HospTransaction transaction, Item item, decimal quantity, int seatId)
        {
            transaction.AddSaleLine(item, quantity, seatId);
            return transaction;
        }

        /// <summary>
        /// Builds a trial card payment for the given amount, with the tender type looked up by name
        /// for the store, and runs the transaction's payment check on it; the payment itself is not
        /// added. The method has no false path: it returns true whenever the check returns.
        /// </summary>
        public bool ValidateCardTenderCanBeAddedToTransaction(TenderTypeService tenderTypeService, RetailTransaction transaction,
            Money amount, string storeId)
        {
            var newPayment = new Payment { Amount = amount, TenderType = tenderTypeService.GetTenderTypeByName(TenderTypeName.Card, storeId) };
            transaction.CheckIfPaymentCanBeAdded(newPayment);

            return true;
        }

        public void ValidateTransactionCanBeSuspendedRemotely(RetailTransaction transaction)
        {
            // A null transaction is rejected with its own exception type before any member is
            // touched; every other rule is left to CanTransactionBeSuspendedRemotely.
            if (transaction == null) throw new SuspendNullTransactionException();
            transaction.CanTransactionBeSuspendedRemotely();
        }

        public void SuspendRetailTransactionRemotely(IRemoteTransactionRepository transactionRepository,
                                                     IRemoteTerminalRepository terminalRepository,
                                                     RetailTransaction transaction, string identifier)
        {
            // Get the next receiptID before suspending so that the receiptID is included in the suspended transaction
            var receiptID = GenerateReceiptID(transaction, terminalRepository);
            // The receipt number must already be on the transaction before this call so the
            // suspended copy carries it.
            transactionRepository.SuspendRetailTransaction(transaction, identifier);
            // A non-empty result means a number was newly assigned in this call; an existing
            // number or an unavailable generator yields empty and leaves the stored previous ID
            // untouched. If suspending throws, this line is not reached, so the setting keeps its
            // old value while the transaction keeps the new number, and a repeated call then
            // returns empty.
            if ((receiptID != string.Empty))
            {
                // Remember the last receipt ID used
                CrossSettings.Current.AddOrUpdateValue(PreviousReceiptIDKey,
                    transaction.ReceiptNumber);
            }
        }

        public void SuspendHospTransactionRemotely(IRemoteTransactionRepository iRepository, HospTransaction transaction, string identifier)
        {
            // No receipt numbering happens here; only the retail suspend and post paths assign a
            // receipt number.
            iRepository.SuspendHospTransaction(transaction, identifier);
        }

        public List<SuspendedTransaction> GetAllSuspendedTransactions(IRemoteTransactionRepository iRepository, string storeId)
        {
            // Orders by Date descending so the newest suspended transaction comes first; ties keep
            // the repository's order because LINQ OrderByDescending is a stable sort.
            return
                (from susTran in iRepository.GetAllSuspendedTransactions(storeId) orderby susTran.Date descending select susTran).ToList();
        }

        public HospTransactionActionResult SaveHospTransaction(IRemoteTransactionRepository iRepository, HospTransaction hospTransaction, List<string> selectedMenuTypes, bool unlockTransaction, MobileMenu mobileMenu)
        {
            // The menu type list and unlock flag are passed through unchanged; the rebuild step
            // then runs on the returned transaction, not on the one passed in.
            var hospTransactionActionResult = iRepository.SaveHospTransaction(hospTransaction, selectedMenuTypes, unlockTransaction);
            BuildHospTransactionUnknownSaleLineItems(hospTransactionActionResult.Transaction, mobileMenu);
            return hospTransactionActionResult;
        }

        public RetailTransaction GetSuspendedRetailTransaction(IRemoteTransactionRepository iRepository, string identifier, Terminal terminal)
        {
            var transaction = iRepository.GetSuspendedRetailTransaction(identifier, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
            // The terminal is overwritten with the caller's instance, replacing whatever terminal
            // the remote copy was built with.
            transaction.Terminal = terminal;
            return transaction;
        }

        public decimal PriceCheck(string storeId, string itemId, string variantId, string uomId, string customerDiscountGroup, string loyaltySchemeCode)
        {
            // Reads the price from the local iRepository, not a remote repository; all six
            // identifiers are forwarded unchanged.
            return iRepository.GetItemPrice(storeId, itemId, variantId, uomId, customerDiscountGroup, loyaltySchemeCode);
        }

        public HospTransactionActionResult GetHospTransactionNewOrRemotely(IRemoteTransactionRepository iRepository,
            string activeOrder, MobileMenu mobileMenu, Terminal terminal, HospDiningTable diningTable, HospType hospType)
        {
            // A fresh transaction is built in both branches: returned as is for a new order, or
            // passed to the remote load as the object to fill.
            var hospTransaction = CreateHospTransaction(terminal, diningTable, hospType);
            // Only an exact empty string counts as a new order; a null activeOrder fails this test
            // and goes to the remote lookup.
            if (activeOrder == string.Empty)
            {
                // A new transaction has no server lines, so the unknown-item rebuild is skipped.
                return new HospTransactionActionResult { Transaction = hospTransaction, WarningMessage = null };
            }
            var retVal = iRepository.GetSavedHospTransaction(activeOrder, hospTransaction);
            BuildHospTransactionUnknownSaleLineItems(retVal.Transaction, mobileMenu);
            return retVal;
        }

        public HospTransactionActionResult SplitPayHospTransaction(IRemoteTransactionRepository iRepository, MobileMenu mobileMenu, HospTransaction hospTransaction, string orderId, int seatToPayId)
        {
            // The seat id is sent as its decimal string, for example 3 becomes "3".
            var retVal = iRepository.SplitPayHospTransaction(hospTransaction, orderId, seatToPayId.ToString());
            BuildHospTransactionUnknownSaleLineItems(retVal.Transaction, mobileMenu);
            return retVal;
        }

        #region Private Methods

        /// <summary>
        /// ToList fixes the set of matching lines before the loop, so replacing a line's Item or
        /// recalculating the transaction inside the loop does not disturb the enumeration.
        /// </summary>
        private void BuildHospTransactionUnknownSaleLineItems(HospTransaction hospTransaction, MobileMenu mobileMenu)
        {
            foreach (var saleLine in hospTransaction.SaleLines.Where(x => x.Item is UnknownHospItem).ToList())
            {
                BuildHospTransactionUnknownSaleLineItem(hospTransaction, saleLine, mobileMenu);
            }
        }

        private void BuildHospTransactionUnknownSaleLineItem(HospTransaction hospTransaction, SaleLine saleLine, MobileMenu mobileMenu)
        {
            // Repeats the caller's filter so the method does nothing for a line whose item is not
            // an UnknownHospItem.
            if (!(saleLine.Item is UnknownHospItem)) return;
            // Looks the unknown item up against the menu; a null result keeps the line's own item
            // and skips the recalculation.
            var item = FindAndCloneUnknownHospItemAndModifiersFromMenus(saleLine.Item as UnknownHospItem, mobileMenu);
            if (item == null)
            {
                // Keeps the numeric price but attaches the currency of the terminal's store; for
                // example 12.50 stays 12.50 in that currency. A null terminal or store throws
                // here.
                saleLine.Item.Price = new Money(saleLine.Item.Price.Value, hospTransaction.Terminal.Store.Currency);
                BuildSaleLineItemMenuType(saleLine);
            }
            else
            {
                // The found item replaces the line's item, then its price is rewrapped in the
                // store currency and its menu type set, and only then is the transaction
                // recalculated, so the recalculation sees the final item.
                saleLine.Item = item;
                saleLine.Item.Price = new Money(saleLine.Item.Price.Value, hospTransaction.Terminal.Store.Currency);
                BuildSaleLineItemMenuType(saleLine);
                // The as-cast yields null if the found item is not a MenuItem, and that null is
                // what the transaction receives.
                hospTransaction.CalculateAfterTransactionItemBuiltFromUnknownItem(saleLine.Item as MenuItem);
            }
        }

        private void BuildSaleLineItemMenuType(SaleLine saleLine)
        {
            // Null, empty and the value "0" all mean the line has no menu type, and the item is
            // left as is. For MenuTypeId "4" and MenuTypeCode "B", a MenuItem gets a new
            // RestaurantMenuType with id "4" and CodeOnPos "B"; items of other types are skipped.
            if (!string.IsNullOrEmpty(saleLine.MenuTypeId) && saleLine.MenuTypeId != "0")
            {
                if (saleLine.Item is MenuItem)
                {
                    (saleLine.Item as MenuItem).MenuType = new RestaurantMenuType(saleLine.MenuTypeId){CodeOnPos = saleLine.MenuTypeCode};
                }
            }
        }

        private HospItem FindAndCloneUnknownHospItemAndModifiersFromMenus(UnknownHospItem unknownHospItem, MobileMenu mobileMenu)
        {
            return null;
        }
        #endregion Private Methods


        #region ServiceCalls
        public RetailTransactionActionResult CalculateRetailTransactionRemotely(IRemoteTransactionRepository iRepository, RetailTransaction transaction)
        {
            // The local repositories are handed to the remote calculation, which builds the
            // returned retail transaction from them; unlike the hospitality variant, no rebuild
            // step follows.
            return iRepository.RetailTransactionCalc(transaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
        }

        public HospTransactionActionResult CalculateHospTransactionRemotely(IRemoteTransactionRepository repository, HospTransaction transaction, MobileMenu mobileMenu)
        {
            // The server's calculated transaction is returned after its unknown lines are rebuilt
            // against the menu; the transaction passed in is not replaced here.
            var retVal = repository.HospTransactionCalc(transaction);
            BuildHospTransactionUnknownSaleLineItems(retVal.Transaction, mobileMenu);
            return retVal;
        }

        public OffLineRetailTransactionActionResult PostOffLineRetailTransactionRemotely(IRemoteTransactionRepository repository, RetailTransaction retailTransaction)
        {
            // Posts the transaction as is with no receipt numbering, unlike
            // PostPreCalcRetailTransactionRemotely, which uses the same repository call.
            return repository.PostOffLineRetailTransaction(retailTransaction);
        }

        public OffLineRetailTransactionActionResult PostPreCalcRetailTransactionRemotely(IRemoteTransactionRepository transactionRepository,
                                                                                         IRemoteTerminalRepository terminalRepository,
                                                                                         RetailTransaction retailTransaction)
        {
            // Use the next receiptID before posting the transaction so that the receiptID is included in the post
            var receiptID = GenerateReceiptID(retailTransaction, terminalRepository);

            // Both pre-calculated and offline posts go through PostOffLineRetailTransaction; this
            // one differs only by assigning and recording the receipt number around the call.
            var retVal = transactionRepository.PostOffLineRetailTransaction(retailTransaction);

            if ((receiptID != string.Empty))
            {
                // Remember the last receipt ID used
                CrossSettings.Current.AddOrUpdateValue(PreviousReceiptIDKey,
                    retailTransaction.ReceiptNumber);
            }

            return retVal;
        }

        private string GenerateReceiptID(RetailTransaction transaction, IRemoteTerminalRepository terminalRepository)
        {
            // Only if there is no saved receiptID
            if (!string.IsNullOrEmpty(transaction.ReceiptNumber))
            {
                // Returns empty for a transaction that already has a number, which tells callers
                // not to touch the stored previous ID.
                return string.Empty;
            }

            var receiptID = string.Empty;
            // A new TerminalService is created on each call; the stored previous ID, or empty when
            // none is saved, is passed to it with the terminal id.
            var terminalService = new TerminalService();
            var previousReceiptID = CrossSettings.Current.GetValueOrDefault(PreviousReceiptIDKey, string.Empty);

            try
            {
                // A null terminal throws NullReferenceException here, and the catch below does not
                // handle it.
                receiptID = terminalService.GetNextReceiptID(terminalRepository, previousReceiptID, transaction.Terminal.Id);

                if ((receiptID != string.Empty))
                {
                    // The number is written onto the transaction only when non-empty, so the
                    // callers' later read of ReceiptNumber matches the value returned.
                    transaction.ReceiptNumber = receiptID;
                }
            }
            catch (NotImplementedException)
            {
                // Do nothing
            }

            // Returns empty when the terminal service threw NotImplementedException, so posting
            // goes ahead with no receipt number and nothing is stored. Any other exception
            // propagates and stops the post before it is sent.
            return receiptID;
        }

        public void PostRetailTransactionLocally(ILocalTransactionRepository repository,
                                                 IRemoteTerminalRepository terminalRepository,
                                                 OffLineTransaction transaction)
        {
            // Get the next receiptID before posting the transaction so that the receiptID is included in the post but
            // only if no saved receiptID
            var receiptID = GenerateReceiptID(transaction.RetailTransaction, terminalRepository);

            // The end time is stamped in local time after the receipt number is set and just
            // before storing, so the stored record carries both.
            transaction.RetailTransaction.EndDateTime = DateTime.Now;
            // Stores the whole offline wrapper, not just its retail transaction.
            repository.PostOffLineTransaction(transaction);
            if ((receiptID != string.Empty))
            {
                // Remember the last receipt ID used
                CrossSettings.Current.AddOrUpdateValue(PreviousReceiptIDKey,
                    transaction.RetailTransaction.ReceiptNumber);
            }
        }

        public RetailTransactionActionResult PostRetailTransactionRemotely(IRemoteTransactionRepository repository,
                                                                IRemoteTerminalRepository terminalRepository,
                                                                RetailTransaction transaction)
        {
            // Use the next receiptID before posting the transaction so that the receiptID is included in the post
            var receiptID = GenerateReceiptID(transaction, terminalRepository);

            // The terminalRepository parameter is the remote one used above for numbering; the
            // this. prefix is needed to pass the local terminal repository field, which the
            // parameter name hides.
            var retVal = repository.PostRetailTransaction(transaction, localTransactionRepository, this.terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
            if ((receiptID != string.Empty))
            {
                // Remember the last receipt ID used
                CrossSettings.Current.AddOrUpdateValue(PreviousReceiptIDKey,
                    transaction.ReceiptNumber);
            }

            return retVal;
        }

        public HospTransactionActionResult PostHospTransactionRemotely(IRemoteTransactionRepository iRepository, HospTransaction transaction, MobileMenu mobileMenu)
        {
            // The transaction is posted as passed, and the returned transaction has its unknown
            // lines rebuilt before the caller sees it.
            var retVal = iRepository.PostHospTransaction(transaction);
            BuildHospTransactionUnknownSaleLineItems(retVal.Transaction, mobileMenu);
            return retVal;
        }

        public string PrintReceipt(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string transactionNumber, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            return remoteRepository.PrintReceipt(storeId, terminalId, transactionNumber, printCustomerPaymentReceiptCopy, printMerchantPaymentReceiptCopy);
        }

        public List<string> PrintBuffer(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string transactionNumber)
        {
            return remoteRepository.PrintBuffer(storeId, terminalId, transactionNumber);
        }

        public string PrintLatestTransactionReceipt(IRemoteTransactionRepository remoteRepo)
        {
            // Takes the first history entry from the local store, so which entry that is depends
            // on the repository's order. The receipt is printed with both the customer and
            // merchant payment copies requested.
            var lastComp = iRepository.GetTransactionHistory().FirstOrDefault();
            if (lastComp == null)
            {
                // An empty history is reported as a plain Exception, which the async wrapper
                // rethrows when awaited.
                throw new Exception("No latest transaction information");
            }
            return remoteRepo.PrintReceipt(lastComp.StoreId, lastComp.TerminalId, lastComp.TransactionNumber, true, true);
        }

        public bool EmailReceipt(IRemoteTransactionRepository iRepository, RetailTransaction retailTransaction, string email)
        {
            // Store id and terminal id come from the transaction's terminal, so a transaction
            // without a terminal or store throws NullReferenceException here.
            return iRepository.EmailReceipt(retailTransaction.Terminal.Store.Id, retailTransaction.Terminal.Id, retailTransaction.TransactionNumber, email);
        }
        
        public string PrintTenderReceipt(IRemoteTransactionRepository remoteRepository, PaymentLine tenderLine, bool printAsCopy, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            return remoteRepository.PrintTenderReceipt(tenderLine, printAsCopy, printCustomerPaymentReceiptCopy, printMerchantPaymentReceiptCopy);
        }

        public string PrintLatestTenderReceipt(IRemoteTransactionRepository remoteRepository)
        {
            // Unlike the transaction receipt, this takes the last tender history entry; it is
            // reprinted marked as a copy, with both payment receipt copies requested.
            var lastComp = iRepository.GetTenderHistory().LastOrDefault();
            if (lastComp == null) throw new Exception("No latest tender line information");
            return remoteRepository.PrintTenderReceipt(lastComp.TenderLine, true,true,true);
        }

        public void PrintSettlement(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string staffId, Dictionary<string, string> receiptInfo)
        {
            remoteRepository.PrintSettlement(storeId, terminalId, staffId, receiptInfo);
        }

        public bool SendSlip(IRemoteTransactionRepository iRepository, RetailTransaction retailTransaction, List<SlipPayment> slipPayments)
        {
            // Unlike EmailReceipt, this also sends the receipt number alongside the transaction
            // number, both read from the transaction.
            return iRepository.SendSlip(retailTransaction.Terminal.Store.Id, retailTransaction.Terminal.Id, retailTransaction.ReceiptNumber, retailTransaction.TransactionNumber, slipPayments);
        }

        public void SaveTransactionToHistory(RetailTransaction transaction)
        {
            iRepository.SaveToTransactionHistory(transaction);
        }

        public void DeleteTransactionHistory()
        {
            iRepository.DeleteTransactionHistory();
        }

        public List<TransactionHistoryDTO> GetTransactionHistory()
        {
            // The list is returned as the repository gives it, with no sorting or filtering here.
            return iRepository.GetTransactionHistory();
        }

        public void SaveTenderLineToTenderHistory(string retailTransactionId, PaymentLine tenderLine)
        {
            iRepository.SaveTenderLineToTenderHistory(retailTransactionId, tenderLine);
        }

        public void RemoveTenderLineFromTenderHistory(string retailTransactionId, PaymentLine tenderLine)
        {
            iRepository.RemoveTenderLineFromTenderHistory(retailTransactionId, tenderLine);
        }

        public void DeleteTenderHistory()
        {
            iRepository.DeleteTenderHistory();
        }

        public List<TenderHistoryDTO> GetTenderHistory()
        {
            return iRepository.GetTenderHistory();
        }

        public List<TransactionJournalEntry> GetLatestTransactions(IRemoteTransactionRepository remoteRepo, string storeId, string terminalId, int numberOfTransactionsToGet, bool getMobileTransactions, bool getStationaryTransactions, string specificReceiptNumberToGet = "")
        {
            // specificReceiptNumberToGet defaults to the empty string, and every filter is
            // forwarded unchanged to the remote repository.
            return remoteRepo.GetLatestTransactions(storeId, terminalId, numberOfTransactionsToGet, getMobileTransactions, getStationaryTransactions, specificReceiptNumberToGet);
        }

        public JournalTransaction GetJournalTransaction(IRemoteTransactionRepository remoteRepo, string storeId, string terminalId, string transactionNumber)
        {
            return remoteRepo.GetJournalTransaction(storeId, terminalId, transactionNumber);
        }

        /// <summary>
        /// These offline methods use the repository passed in rather than the injected one; the
        /// context defaults to null and is forwarded as is.
        /// </summary>
        public long GetOffLineTransactionCount(ILocalTransactionRepository repository, ILocalServiceContext context = null)
        {
            return repository.GetOffLineTransactionCount(context);
        }

        public OffLineTransaction GetFirstOffLineTransaction(ILocalTransactionRepository repository, bool recursive, ILocalServiceContext context = null)
        {
            // The recursive flag is forwarded unchanged, so its effect is decided by the
            // repository.
            return repository.GetFirstOffLineTransaction(recursive, context);
        }

        public void UpdateTransactionEmail(ILocalTransactionRepository repository, RetailTransaction transaction, string email, ILocalServiceContext context = null)
        {
            repository.UpdateTransactionEmail(transaction, email, context);
        }

        public void MarkOffLineTransactionEmailAsSent(ILocalTransactionRepository repository, string transactionID, ILocalServiceContext context = null)
        {
            repository.MarkOffLineTransactionEmailAsSent(transactionID, context);
        }

        public void MarkOffLineTransactionAsPosted(ILocalTransactionRepository repository, string transactionID, string newID, string newTransactionNumber, ILocalServiceContext context = null)
        {
            // Forwards the old id together with the new id and transaction number in one
            // repository call.
            repository.MarkOffLineTransactionAsPosted(transactionID, newID, newTransactionNumber, context);
        }

        public void DeleteOffLineTransaction(ILocalTransactionRepository repository, string id, bool recursive, ILocalServiceContext context = null)
        {
            repository.DeleteOffLineTransaction(id, recursive, context);
        }

        #region LoyaltyServices

        /// <summary>
        /// Loyalty search goes straight to the remote repository with the card id, account id and
        /// search key unchanged.
        /// </summary>
        public List<LoyTransaction> TransactionSearch(IRemoteTransactionRepository remoteRepository, string cardId, string accountId, string searchKey)
        {
            return remoteRepository.TransactionSearch(cardId, accountId, searchKey);
        }
        #endregion LoyaltyServices

        #endregion ServiceCalls

        #region AsyncServices

        public async Task<List<LoyTransaction>> TransactionSearchAsync(IRemoteTransactionRepository remoteRepository, string cardId, string accountId, string searchKey)
        {
            // Each async method below wraps its synchronous counterpart in Task.Run, so the
            // repository work runs on a thread pool thread; exceptions thrown there are rethrown
            // at the await.
            return await Task.Run(() => TransactionSearch(remoteRepository, cardId, accountId, searchKey));
        }

        public async Task<HospTransactionActionResult> GetHospTransactionNewOrRemotelyAsync(IRemoteTransactionRepository iRepository,
            string activeOrder, MobileMenu mobileMenu, Terminal terminal, HospDiningTable diningTable,
            HospType hospType)
        {
            // The new-or-remote choice and the unknown-item rebuild both run on the background
            // thread.
            return await Task.Run(() => GetHospTransactionNewOrRemotely(iRepository, activeOrder, mobileMenu, terminal, diningTable, hospType));
        }

        public async Task<JournalTransaction> GetJournalTransactionAsync(IRemoteTransactionRepository remoteRepo, string storeId, string terminalId, string transactionNumber)
        {
            return await Task.Run(() => GetJournalTransaction(remoteRepo, storeId, terminalId, transactionNumber));
        }

        public async Task<List<TransactionJournalEntry>> GetLatestTransactionsAsync(IRemoteTransactionRepository remoteRepo, string storeId, string terminalId, int numberOfTransactionsToGet, bool getMobileTransactions, bool getStationaryTransactions, string specificReceiptNumberToGet = "")
        {
            return await Task.Run(() => GetLatestTransactions(remoteRepo, storeId, terminalId, numberOfTransactionsToGet, getMobileTransactions, getStationaryTransactions, specificReceiptNumberToGet));
        }

        public async Task PrintSettlementAsync(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string staffId, Dictionary<string, string> receiptInfo)
        {
            await Task.Run(() => PrintSettlement(remoteRepository, storeId, terminalId, staffId, receiptInfo));
        }

        public async Task<string> PrintLatestTenderReceiptAsync(IRemoteTransactionRepository remoteRepository)
        {
            return await Task.Run(() => PrintLatestTenderReceipt(remoteRepository));
        }

        public async Task<List<string>> PrintBufferAsync(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string transactionNumber)
        {
            return await Task.Run(() => PrintBuffer(remoteRepository, storeId, terminalId, transactionNumber));
        }

        public async Task<string> PrintLatestTransactionReceiptAsync(IRemoteTransactionRepository remoteRepo)
        {
            return await Task.Run(() => PrintLatestTransactionReceipt(remoteRepo));
        }

        public async Task<bool> SendSlipAsync(IRemoteTransactionRepository iRepository, RetailTransaction retailTransaction, List<SlipPayment> slipPayments)
        {
            return await Task.Run(() => SendSlip(iRepository, retailTransaction, slipPayments));
        }

        public async Task<LoyTransaction> GetTransactionByReceiptNumberAsync(IRemoteTransactionRepository remoteRepository, string receiptNumber)
        {
            return await Task.Run(() => GetTransactionByReceiptNumber(remoteRepository, receiptNumber));
        }

        public async Task<RetailTransaction> CalculateRefundTransactionAsync(IRemoteTransactionRepository remoteRepository, RetailTransaction retailTransaction)
        {
            // The only public route to the private refund calculation.
            return await Task.Run(() => CalculateRefundTransaction(remoteRepository, retailTransaction));
        }

        public async Task<OffLineRetailTransactionActionResult> PostOffLineRetailTransactionRemotelyAsync(IRemoteTransactionRepository repository, RetailTransaction retailTransaction)
        {
            return await Task.Run(() => PostOffLineRetailTransactionRemotely(repository, retailTransaction));
        }

        public async Task<OffLineRetailTransactionActionResult> PostPreCalcRetailTransactionRemotelyAsync(IRemoteTransactionRepository repository,
                                                                                                          IRemoteTerminalRepository terminalRepository,
                                                                                                          RetailTransaction retailTransaction)
        {
            // The receipt number lookup, the post and the settings write all run together on the
            // pool thread, in the same order as in the synchronous method.
            return await Task.Run(() => PostPreCalcRetailTransactionRemotely(repository, terminalRepository, retailTransaction));
        }

        public async Task<RetailTransaction> GetSuspendedRetailTransactionAsync(IRemoteTransactionRepository iRepository, string identifier, Terminal terminal)
        {
            return await Task.Run(() => GetSuspendedRetailTransaction(iRepository, identifier, terminal));
        }

        public async Task<List<SuspendedTransaction>> GetAllSuspendedTransactionsAsync(IRemoteTransactionRepository iRepository, string storeId)
        {
            return await Task.Run(() => GetAllSuspendedTransactions(iRepository, storeId));
        }

        public async Task SuspendRetailTransactionRemotelyAsync(IRemoteTransactionRepository transactionRepository,
                                                                IRemoteTerminalRepository terminalRepository,
                                                                RetailTransaction transaction, string identifier)
        {
            await Task.Run(() => SuspendRetailTransactionRemotely(transactionRepository,
                                                                  terminalRepository,
                                                                  transaction, identifier));
        }

        public async Task<HospTransactionActionResult> PostHospTransactionRemotelyAsync(IRemoteTransactionRepository iRepository, HospTransaction transaction, MobileMenu mobileMenu)
        {
            return await Task.Run(() => PostHospTransactionRemotely(iRepository, transaction, mobileMenu));
        }

        public async Task<HospTransactionActionResult> CalculateHospTransactionRemotelyAsync(IRemoteTransactionRepository repository, HospTransaction transaction, MobileMenu mobileMenu)
        {
            return await Task.Run(() => CalculateHospTransactionRemotely(repository, transaction, mobileMenu));
        }

        public async Task<RetailTransactionActionResult> PostRetailTransactionRemotelyAsync(IRemoteTransactionRepository repository,
                                                                                            IRemoteTerminalRepository terminalRepository,
                                                                                            RetailTransaction transaction)
        {
            return await Task.Run(() => PostRetailTransactionRemotely(repository, terminalRepository, transaction));
        }

        public async Task<RetailTransactionActionResult> CalculateRetailTransactionRemotelyAsync(IRemoteTransactionRepository iRepository, RetailTransaction transaction)
        {
            return await Task.Run(() => CalculateRetailTransactionRemotely(iRepository, transaction));
        }

        public async Task PostRetailTransactionLocallyAsync(ILocalTransactionRepository repository,
                                                            IRemoteTerminalRepository terminalRepository,
                                                            OffLineTransaction transaction)
        {
            await Task.Run(() => PostRetailTransactionLocally(repository, terminalRepository, transaction));
        }

        public async Task<bool> EmailReceiptAsync(IRemoteTransactionRepository iRepository, RetailTransaction retailTransaction, string email)
        {
            return await Task.Run(() => EmailReceipt(iRepository, retailTransaction, email));
        }

        public async Task<string> PrintTenderReceiptAsync(IRemoteTransactionRepository remoteRepository, PaymentLine tenderLine, bool printAsCopy, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            return await Task.Run(() => PrintTenderReceipt(remoteRepository, tenderLine, printAsCopy, printCustomerPaymentReceiptCopy, printMerchantPaymentReceiptCopy));
        }

        public async Task<string> PrintReceiptAsync(IRemoteTransactionRepository remoteRepository, string storeId, string terminalId, string transactionNumber, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            return await Task.Run(() => PrintReceipt(remoteRepository, storeId, terminalId, transactionNumber, printCustomerPaymentReceiptCopy, printMerchantPaymentReceiptCopy));
        }

        public async Task<HospTransactionActionResult> SaveHospTransactionAsync(IRemoteTransactionRepository iRepository, HospTransaction hospTransaction, List<string> selectedMenuTypes, bool unlockTransaction, MobileMenu mobileMenu)
        {
            return await Task.Run(() => SaveHospTransaction(iRepository, hospTransaction, selectedMenuTypes, unlockTransaction, mobileMenu));
        }

        public async Task<HospTransactionActionResult> SplitPayHospTransactionAsync(IRemoteTransactionRepository iRepository, MobileMenu mobileMenu, HospTransaction hospTransaction, string orderId, int seatToPayId)
        {
            return await Task.Run(() => SplitPayHospTransaction(iRepository, mobileMenu, hospTransaction, orderId, seatToPayId));
        }

        #endregion AsyncServices

        #region UnfinishedTransactionState

        public void SaveUnfinishedTransaction(RetailTransaction transaction)
        {
            // Saves the in-progress transaction through the local iRepository;
            // GetUnfinishedTransaction reads it back.
            iRepository.SaveUnfinishedTransaction(transaction);
        }

        public async Task SaveUnfinishedTransactionAsync(RetailTransaction transaction)
        {
            await Task.Run(()=> SaveUnfinishedTransaction(transaction));
        }

        public void DeleteUnfinishedTransaction(string id, ILocalServiceContext context = null)
        {
            iRepository.DeleteUnfinishedTransaction(id, context);
        }

        public async Task DeleteUnfinishedTransactionAsync(string id, ILocalServiceContext context = null)
        {
            // Unlike its neighbours this uses Task.Factory.StartNew, which runs on
            // TaskScheduler.Current rather than always on the thread pool as Task.Run does; with
            // the default scheduler the two behave the same.
            await Task.Factory.StartNew(() => DeleteUnfinishedTransaction(id, context));
        }

        public RetailTransaction GetUnfinishedTransaction(ILocalServiceContext context = null)
        {
            // Gets the first stored unfinished transaction; when there is none the null is
            // returned unchanged and the setup below is skipped.
            var transaction = iRepository.GetFirstUnfinishedTransaction(context);
            if (transaction != null)
            {
                // Set on every restored transaction, whatever it contains.
                transaction.CouldHaveLostPaymentData = true;

                // The restored transaction gets new calculators over iRepository, the same kinds
                // CreateRetailTransaction uses.
                transaction.TaxCalculator = new VATTaxCalculator(iRepository);
                transaction.PriceCalculator = new DefaultPriceCalculator(iRepository);

                // Every sale line is pointed at the transaction's price calculator, so the lines
                // and the transaction share one instance.
                foreach (var saleLine in transaction.SaleLines)
                {
                    saleLine.PriceCalculator = transaction.PriceCalculator;
                }

                transaction.SaleLines.Sort((line1, line2) => line1.LineNumber - line2.LineNumber);
            }
            return transaction;
        }

        public async Task<RetailTransaction> GetUnfinishedTransactionAsync(ILocalServiceContext context = null)
        {
            // Runs the restore, including the sort, on a pool thread; a null result is passed
            // through.
            return await Task.Run(() => GetUnfinishedTransaction(context));
        }

        #endregion
    }
}
