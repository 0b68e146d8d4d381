/*
 * Relays point-of-sale and hospitality transaction operations to a remote service through the
 * inherited PostData, each call packing its arguments into an anonymous object under a service
 * method name and returning the typed reply. Calculate, refund, post and suspended-fetch replies
 * for retail transactions go through RecoverRetailTransaction. It rebuilds calculators, terminal,
 * staff, store, customer or loyalty contact, items, tender types and currencies from local
 * repositories, then recalculates. Hospitality replies go through RecoverHospTransaction, which
 * reuses the calculators of the transaction that was sent. Print, e-mail, slip, settlement, search
 * and journal methods return the reply directly, map it, or discard it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Domain.Services.Pos.Staffs;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Customers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.LoyaltyContacts;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;
using MelriVik.Omni.Domain.DataModel.Pos.Settings;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions
{
    /// <summary>
    /// Implements both the remote and the general transaction repository interfaces on top of
    /// BaseRepository, whose PostData carries every call.
    /// </summary>
    public class TransactionRepository : BaseRepository, IRemoteTransactionRepository, ITransactionRepository
    {
        #region Implementation of ITransactionRepository

        /// <summary>
        /// Sends the transaction to the refund method and then repairs the reply against the sent
        /// transaction, so its customer or loyalty contact is kept rather than reloaded.
        /// </summary>
        public RetailTransactionActionResult CalculateRefundTransaction(RetailTransaction retailTransaction, ILocalTransactionRepository localTransactionRepository, ILocalTerminalRepository terminalRepository, IStaffRepository staffRepository,
                                                                    ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository, ILocalItemRepository itemRepository)
        {
            var serviceMethod = "TransactionRefund";
            // The transaction travels under the parameter name arg, the same wrapping used by the
            // calc and post methods.
            var parameters = new
            {
                arg = retailTransaction
            };

            var result = PostData<RetailTransactionActionResult>(parameters, serviceMethod);
            return RecoverRetailTransaction(result, retailTransaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
        }

        /// <summary>
        /// Asks the service to calculate the transaction; the reply is rebuilt locally and
        /// recalculated once more by RecoverRetailTransaction before it is returned.
        /// </summary>
        public RetailTransactionActionResult RetailTransactionCalc(RetailTransaction retailTransaction, ILocalTransactionRepository localTransactionRepository, ILocalTerminalRepository terminalRepository,
                                                                    IStaffRepository staffRepository, ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository,
                                                                    ILocalItemRepository itemRepository)
        {
            var serviceMethod = "TransactionCalc";
            var parameters = new
            {
                arg = retailTransaction
            };

            var result = PostData<RetailTransactionActionResult>(parameters, serviceMethod);
            return RecoverRetailTransaction(result, retailTransaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
        }

        /// <summary>
        /// Posts a finished transaction; the reply gets the same local rebuild as calc and refund.
        /// </summary>
        public RetailTransactionActionResult PostRetailTransaction(RetailTransaction retailTransaction, ILocalTransactionRepository localTransactionRepository,
                                                                    ILocalTerminalRepository terminalRepository, IStaffRepository staffRepository,
                                                                    ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository,
                                                                    ILocalItemRepository itemRepository)
        {
            var serviceMethod = "TransactionPost";
            var parameters = new
            {
                arg = retailTransaction
            };

            var result = PostData<RetailTransactionActionResult>(parameters, serviceMethod);
            return RecoverRetailTransaction(result, retailTransaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository);
        }

        /// <summary>
        /// Posts an already calculated offline transaction; unlike the online post, the reply is
        /// returned as is with no local recovery.
        /// </summary>
        public OffLineRetailTransactionActionResult PostOffLineRetailTransaction(RetailTransaction retailTransaction)
        {
            var serviceMethod = "TransactionPostPreCalc";
            var parameters = new
            {
                arg = retailTransaction
            };

            return PostData<OffLineRetailTransactionActionResult>(parameters, serviceMethod);
        }

        /// <summary>
        /// Suspends a transaction under a caller-chosen identifier; the reply is requested as a
        /// RetailTransactionActionResult but discarded.
        /// </summary>
        public void SuspendRetailTransaction(RetailTransaction retailTransaction, string identifier)
        {
            var serviceMethod = "TransactionSuspend";
            // Here the parameter names are retailTransaction and identifier, not arg.
            var parameters = new
            {
                retailTransaction,
                identifier
            };

            PostData<RetailTransactionActionResult>(parameters, serviceMethod);
        }

        /// <summary>
        /// Lists the suspended transactions of one store; the reply list is returned without any
        /// mapping.
        /// </summary>
        public List<SuspendedTransaction> GetAllSuspendedTransactions(string storeId)
        {
            var serviceMethod = "SuspendedTransactionsByStoreId";
            var parameters = new
            {
                storeId
            };

            return PostData<List<SuspendedTransaction>>(parameters, serviceMethod);
        }

        /// <summary>
        /// Fetches a suspended transaction by id and returns only its transaction after recovery.
        /// </summary>
        public RetailTransaction GetSuspendedRetailTransaction(string id, ILocalTransactionRepository localTransactionRepository, ILocalTerminalRepository terminalRepository, IStaffRepository staffRepository,ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository, ILocalItemRepository itemRepository)
        {
            var serviceMethod = "TransactionGetSuspended";
            var parameters = new
            {
                id
            };
            var result = PostData<RetailTransactionActionResult>(parameters, serviceMethod);
            // Passing null as the old transaction makes recovery reload the customer or loyalty
            // contact by id from their repositories, since there is no sent transaction to copy
            // them from.
            return RecoverRetailTransaction(result, null, localTransactionRepository, terminalRepository, staffRepository, currencyRepository, tenderTypeRepository, itemRepository).Transaction;
        }

        /// <summary>
        /// Looks up a loyalty transaction by receipt number through the service method, sending
        /// empty card and account ids with it.
        /// </summary>
        public LoyTransaction GetTransactionByReceiptNumber(string receiptNumber)
        {
            var serviceMethod = "TransactionByReceiptNumber";
            var parameters = new
            {
                cardId = string.Empty,
                accountId = string.Empty,
                receiptNumber = receiptNumber
            };
            return PostData<LoyTransaction>(parameters, serviceMethod);
        }

        /// <summary>
        /// Searches loyalty transactions with card id, account id and search key passed through
        /// unchanged.
        /// </summary>
        public List<LoyTransaction> TransactionSearch(string cardId, string accountId, string searchKey)
        {
            var serviceMethod = "TransactionSearch";
            var parameters = new
            {
                cardId,
                accountId,
                searchKey
            };

            return PostData<List<LoyTransaction>>(parameters, serviceMethod);
        }

        /// <summary>
        /// Builds a printer request from store, terminal and transaction number and returns the
        /// service's string reply; the two copy flags are not put into the request.
        /// </summary>
        public string PrintReceipt(string storeId, string terminalId, string transactionNumber, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            PrinterRequest param = new PrinterRequest()
            {
                StoreNo = storeId,
                TerminalNo = terminalId,
                TransactionNo = transactionNumber
            };

            string serviceMethod = "PrintReceipt";
            var parameters = new
            {
                arg = param
            };

            return PostData<String>(parameters, serviceMethod);
        }

        /// <summary>
        /// Gets the print buffer for a transaction and flattens it to the Text of each row, keeping
        /// the order of the reply.
        /// </summary>
        public List<String> PrintBuffer(string storeId, string terminalId, string transactionNumber)
        {
            string serviceMethod = "PrintBuffer";
            var parameters = new
            {
                storeId,
                terminalId,
                transactionNumber
            };

            var result = PostData<List<PrintBufferResponse>>(parameters, serviceMethod);

            var toReturn = new List<String>();
            // A null reply would throw here, since the loop reads result directly.
            foreach (var row in result)
            {
                toReturn.Add(row.Text);
            }

            return toReturn;
        }

        /// <summary>
        /// Requests that the receipt of a transaction be e-mailed to the given address and returns
        /// the service's boolean reply.
        /// </summary>
        public bool EmailReceipt(string storeId, string terminalId, string transactionId, string eMail)
        {
            string serviceMethod = "EmailReceipt";
            var parameters = new
            {
                storeId,
                terminalId,
                transactionId,
                eMail
            };

            return PostData<bool>(parameters, serviceMethod);
        }

        /// <summary>
        /// Builds a tender print request from the payment of one tender line, choosing receipt
        /// code, tender status and transaction type from flags and payment state.
        /// </summary>
        public string PrintTenderReceipt(PaymentLine tenderLine, bool printAsCopy, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy)
        {
            // Terminal, store and staff come from the payment, so tenderLine and its Payment must
            // not be null.
            PrintTenderRequest printTenderRequest = new PrintTenderRequest
            {
                TerminalId = tenderLine.Payment.TerminalId,
                StoreId = tenderLine.Payment.StoreId,
                StaffId = tenderLine.Payment.StaffId,
                PrintMethod = PrintMethod.Object,
                PrintAsCopy = printAsCopy
            };

            // The two flags pick one of four codes: both true gives ObjectCustomerMerchant, only
            // customer gives ObjectCustomer, only merchant gives ObjectMerchant, neither gives
            // NoReceipt.
            if (printCustomerPaymentReceiptCopy && printMerchantPaymentReceiptCopy)
            {
                printTenderRequest.PrintPaymentReceiptCode = PrintPaymentReceiptCode.ObjectCustomerMerchant;
            }
            else if (printCustomerPaymentReceiptCopy)
            {
                printTenderRequest.PrintPaymentReceiptCode = PrintPaymentReceiptCode.ObjectCustomer;
            }
            else if (printMerchantPaymentReceiptCopy)
            {
                printTenderRequest.PrintPaymentReceiptCode = PrintPaymentReceiptCode.ObjectMerchant;
            }
            else
            {
                printTenderRequest.PrintPaymentReceiptCode = PrintPaymentReceiptCode.NoReceipt;
            }


            // A simple tender is always printed as an authorized sale, whatever its authorization
            // status or payment transaction type.
            if (tenderLine.Payment.TenderType.Function == TenderTypeFunction.Simple)
            {
                printTenderRequest.PrintTenderStatus = PrintTenderStatus.Authorized;
                printTenderRequest.TransactionType = TenderTransactionType.Sale;
            }
            else if (tenderLine.Payment.TenderType.Function == TenderTypeFunction.Integrated)
            {
                switch (tenderLine.Payment.AuthorizationStatus)
                {
                    case AuthorizationStatus.Authorized:
                        {
                            printTenderRequest.PrintTenderStatus = PrintTenderStatus.Authorized;
                            break;
                        }
                    // An unknown authorization is printed with the Supervisor status; any status
                    // not listed below maps to NA.
                    case AuthorizationStatus.Unknown:
                        {
                            printTenderRequest.PrintTenderStatus = PrintTenderStatus.Supervisor;
                            break;
                        }
                    case AuthorizationStatus.Rejected:
                        {
                            printTenderRequest.PrintTenderStatus = PrintTenderStatus.Unauthorized;
                            break;
                        }
                    default:
                        {
                            printTenderRequest.PrintTenderStatus = PrintTenderStatus.NA;
                            break;
                        }
                }


                // Sale, Void and Refund map one to one; any other payment transaction type is
                // printed as a sale.
                switch (tenderLine.Payment.TransactionType)
                {
                    case PaymentTransactionType.Sale:
                        {
                            printTenderRequest.TransactionType = TenderTransactionType.Sale;
                            break;
                        }
                    case PaymentTransactionType.Void:
                        {
                            printTenderRequest.TransactionType = TenderTransactionType.Void;
                            break;
                        }
                    case PaymentTransactionType.Refund:
                        {
                            printTenderRequest.TransactionType = TenderTransactionType.Refund;
                            break;
                        }
                    default:
                        {
                            printTenderRequest.TransactionType = TenderTransactionType.Sale;
                            break;
                        }
                }
            }

            string serviceMethod = "PrintTender";
            var parameters = new
            {
                arg = printTenderRequest
            };

            return PostData<String>(parameters, serviceMethod);
        }

        /// <summary>
        /// Builds a slip for a receipt and sends it to SlipSave, returning the service's boolean
        /// reply.
        /// </summary>
        public bool SendSlip(string storeId, string terminalId, string receiptId, string transactionId, List<SlipPayment> slipPayments)
        {
            Slip slip = new Slip(receiptId)
            {
                StoreId = storeId,
                TerminalId = terminalId,
                TransId = transactionId
            };

            // Each incoming payment is copied field by field into a new SlipPayment, so only
            // image, amount and the four EFT fields reach the service; other fields of the
            // caller's objects are not sent.
            foreach (var slipPayment in slipPayments)
            {
                var originalSlipPayment = new SlipPayment();
                originalSlipPayment.Image = slipPayment.Image;
                originalSlipPayment.Amount = slipPayment.Amount;
                originalSlipPayment.EFTAuthCode = slipPayment.EFTAuthCode;
                originalSlipPayment.EFTCardName = slipPayment.EFTCardName;
                originalSlipPayment.EFTCardNumber = slipPayment.EFTCardNumber;
                originalSlipPayment.EFTMessage = slipPayment.EFTMessage;
                slip.SlipPayments.Add(originalSlipPayment);
            }

            string serviceMethod = "SlipSave";
            var parameters = new
            {
                arg = slip
            };

            return PostData<Boolean>(parameters, serviceMethod);
        }

        /// <summary>
        /// Sends a settlement print request for a terminal and staff member; the string reply is
        /// discarded.
        /// </summary>
        public void PrintSettlement(string storeId, string terminalId, string staffId, Dictionary<string, string> receiptInfo)
        {
            PrintSettlementRequest printSettlementRequest = new PrintSettlementRequest();

            // Email, Id and PrinterName are sent as empty strings; only store, terminal, staff and
            // print method carry values.
            printSettlementRequest.Email = string.Empty;
            printSettlementRequest.Id = string.Empty;
            printSettlementRequest.PrinterName = string.Empty;
            printSettlementRequest.PrintMethod = PrintMethod.Object;
            printSettlementRequest.StaffId = staffId;
            printSettlementRequest.StoreId = storeId;
            printSettlementRequest.TerminalId = terminalId;

            // Each dictionary entry becomes one ReceiptInfo of key and value; an empty dictionary
            // sends no receipt info.
            foreach (string key in receiptInfo.Keys)
            {
                printSettlementRequest.ReceiptInfo.Add(new ReceiptInfo(key, receiptInfo[key]));
            }

            string serviceMethod = "PrintSettlement";
            var parameters = new
            {
                arg = printSettlementRequest
            };
            PostData<String>(parameters, serviceMethod);
        }

        /// <summary>
        /// Posts a hospitality transaction and restores the sent transaction's calculators on the
        /// reply.
        /// </summary>
        public HospTransactionActionResult PostHospTransaction(HospTransaction hospTransaction)
        {
            var serviceMethod = "HospTransactionPost";
            var parameters = new
            {
                arg = hospTransaction
            };

            var result = PostData<HospTransactionActionResult>(parameters, serviceMethod);
            return RecoverHospTransaction(result, hospTransaction);
        }

        /// <summary>
        /// Calculates a hospitality transaction remotely; the reply gets the calculators of the
        /// sent transaction back.
        /// </summary>
        public HospTransactionActionResult HospTransactionCalc(HospTransaction hospTransaction)
        {
            var serviceMethod = "HospTransactionCalc";
            var parameters = new
            {
                arg = hospTransaction
            };

            var result = PostData<HospTransactionActionResult>(parameters, serviceMethod);
            return RecoverHospTransaction(result, hospTransaction);
        }

        /// <summary>
        /// Saves a hospitality transaction with the selected menu types and an unlock flag, then
        /// restores calculators on the reply.
        /// </summary>
        public HospTransactionActionResult SaveHospTransaction(HospTransaction hospTransaction, List<string> selectedMenuTypes, bool unlockTransaction)
        {
            var serviceMethod = "HospTransactionSave";
            var parameters = new
            {
                arg = hospTransaction,
                selectedMenuTypes,
                unlockTransaction
            };

            var result = PostData<HospTransactionActionResult>(parameters, serviceMethod);
            return RecoverHospTransaction(result, hospTransaction);
        }

        /// <summary>
        /// Loads a saved hospitality transaction by id; the passed transaction only supplies the
        /// price and tax calculators placed on the reply.
        /// </summary>
        public HospTransactionActionResult GetSavedHospTransaction(string id, HospTransaction emptyTransactionToOverwrite)
        {
            var serviceMethod = "HospTransactionGetSaved";
            var parameters = new
            {
                id
            };

            var result = PostData<HospTransactionActionResult>(parameters, serviceMethod);
            return RecoverHospTransaction(result, emptyTransactionToOverwrite);
        }

        /// <summary>
        /// Suspends a hospitality transaction under an identifier and discards the reply.
        /// </summary>
        public void SuspendHospTransaction(HospTransaction hospTransaction, string identifier)
        {
            var serviceMethod = "HospTransactionSuspend";
            var parameters = new
            {
                hospTransaction,
                identifier
            };

            PostData<HospTransactionActionResult>(parameters, serviceMethod);
        }

        /// <summary>
        /// Asks the service to split payment for one seat of an order and restores calculators on
        /// the returned transaction.
        /// </summary>
        public HospTransactionActionResult SplitPayHospTransaction(HospTransaction hospTransaction, string orderId, string seatToPayId)
        {
            var serviceMethod = "HospTransactionSplitPay";
            var parameters = new
            {
                arg = hospTransaction,
                orderId,
                seatToPayId
            };

            var result = PostData<HospTransactionActionResult>(parameters, serviceMethod);
            return RecoverHospTransaction(result, hospTransaction);
        }

        /// <summary>
        /// Fetches recent journal entries for a store and terminal, filtered by count and the
        /// mobile and stationary flags; the receipt number defaults to an empty string and is sent
        /// as given.
        /// </summary>
        public List<TransactionJournalEntry> GetLatestTransactions(string storeId, string terminalId, int numberOfTransactionsToGet, bool getMobileTransactions, bool getStationaryTransactions, string specificReceiptNumberToGet = "")
        {
            var serviceMethod = "TransactionGetLatest";
            var parameters = new
            {
                storeId,
                terminalId,
                numberOfTransactionsToGet,
                getMobileTransactions,
                getStationaryTransactions,
                specificReceiptNumberToGet
            };

            return PostData<List<TransactionJournalEntry>>(parameters, serviceMethod);
        }

        /// <summary>
        /// Gets the journal record of one transaction identified by store, terminal and transaction
        /// number.
        /// </summary>
        public JournalTransaction GetJournalTransaction(string storeId, string terminalId, string transactionNumber)
        {
            var serviceMethod = "TransactionGetJournal";
            var parameters = new
            {
                storeId,
                terminalId,
                transactionNumber
            };

            return PostData<JournalTransaction>(parameters, serviceMethod);
        }

        #endregion

        #region Private Methods

        // The service does not send the calculators: the reply keeps those of the transaction sent
        private HospTransactionActionResult RecoverHospTransaction(HospTransactionActionResult result, HospTransaction oldTransaction)
        {
            // The reply must carry a transaction, and every sale line is given the same price
            // calculator instance as the sent transaction.
            result.Transaction.PriceCalculator = oldTransaction.PriceCalculator;
            result.Transaction.TaxCalculator = oldTransaction.TaxCalculator;
            result.Transaction.SaleLines.ForEach(x => x.PriceCalculator = oldTransaction.PriceCalculator);
            return result;
        }

        /// <summary>
        /// Rebuilds in place a transaction deserialized from the service so it can be used locally,
        /// and returns that same object.
        /// </summary>
        private RetailTransaction RecoverRetailTransaction(RetailTransaction transaction, RetailTransaction oldTransaction, ILocalTransactionRepository localTransactionRepository,
            ILocalTerminalRepository terminalRepository, IStaffRepository staffRepository, ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository, ILocalItemRepository itemRepository)
        {
            // Fresh default price and VAT calculators are built over the local transaction
            // repository, not taken from oldTransaction.
            transaction.PriceCalculator = new DefaultPriceCalculator(localTransactionRepository);
            transaction.TaxCalculator = new VATTaxCalculator(localTransactionRepository);

            // The reply's terminal is swapped for the local one, but its store and staff are first
            // copied over so their ids are still available for the lookups that follow.
            var terminal =  terminalRepository.GetTerminal(transaction.Terminal.Id);
            terminal.Store = transaction.Terminal.Store;
            terminal.Staff = transaction.Terminal.Staff;
            transaction.Terminal = terminal;

            // Staff and store are then replaced by full local records fetched by those ids.
            transaction.Terminal.Staff = staffRepository.GetUser(transaction.Terminal.Staff.Id);
            transaction.Terminal.Store = terminalRepository.GetStore(transaction.Terminal.Store.Id);

            // A customer takes precedence: the loyalty contact is only rebuilt when the reply has
            // no customer.
            if (transaction.Customer != null)
            {
                if (oldTransaction == null)
                {
                    // With no sent transaction, as for a suspended fetch, the customer is reloaded
                    // by id; otherwise the sent transaction's customer object is reused.
                    transaction.Customer = new CustomerRepository().CustomerGetByCustomerId(transaction.Customer.Id);
                }
                else
                {
                    transaction.Customer = oldTransaction?.Customer;
                }
            }
            else if (transaction.LoyaltyContact != null)
            {
                // A loyalty contact is reloaded by card id when there is no sent transaction or
                // the sent one held an UnknownMemberContact; otherwise the sent contact is kept.
                if (oldTransaction == null || oldTransaction.LoyaltyContact is UnknownMemberContact)
                {
                    transaction.LoyaltyContact = new LoyaltyContactRepository().ContactGetByCardId(transaction.LoyaltyContact.Id);
                }
                else
                {
                    transaction.LoyaltyContact = oldTransaction?.LoyaltyContact;
                }
            }

            // The store currency is resolved by id first, because every total and sale line amount
            // below is pointed at that same object.
            transaction.Terminal.Store.Currency = currencyRepository.GetCurrency(transaction.Terminal.Store.Currency.Id);
            transaction.PaymentAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.BalanceAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.GrossAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.NetAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.TaxAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.IncomeExpenseAmount.Currency = transaction.Terminal.Store.Currency;
            transaction.TotalDiscount.Currency = transaction.Terminal.Store.Currency;
            transaction.ManualDiscount.Amount.Currency = transaction.Terminal.Store.Currency;
            foreach (var transactionSaleLine in transaction.SaleLines)
            {
                transactionSaleLine.PriceCalculator = new DefaultPriceCalculator(localTransactionRepository);
                // Each item is reloaded by item id and unit of measure id.
                var item = itemRepository.GetRetailItemById(transactionSaleLine.Item.Id, transactionSaleLine.Item.UnitOfMeasure.Id);
                // When the reloaded item has variants but none selected, the variant with the id
                // selected in the reply's item is chosen; the cast needs the reply's item to be a
                // RetailItem, and no match leaves SelectedVariant null.
                if (item.SelectedVariant == null && item.Variants?.Count > 0)
                    item.SelectedVariant = item.Variants.FirstOrDefault(x => x.Id == ((RetailItem)transactionSaleLine.Item).SelectedVariant?.Id);
                // The item is replaced only after the variant lookup, since that lookup reads the
                // variant from the reply's item.
                transactionSaleLine.Item = item;
                transactionSaleLine.UnitPrice.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.UnitPriceWithTax.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.GrossAmount.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.NetAmount.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.TaxAmount.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.LineDiscount.Amount.Currency = transaction.Terminal.Store.Currency;
                transactionSaleLine.ManualDiscount.Amount.Currency = transaction.Terminal.Store.Currency;
                // Every discount amount on the line also takes the store currency.
                foreach (DiscountLine discount in transactionSaleLine.Discounts)
                {
                    discount.Amount.Currency = transaction.Terminal.Store.Currency;
                }
                // Each line is flagged dirty after being rebuilt.
                transactionSaleLine.Dirty = true;
            }
            // Income and expense lines, unlike totals and sale lines, keep their own currency,
            // resolved again by id.
            foreach (IncomeExpenseLine incomeExpenseLine in transaction.IncomeExpenseLines)
            {
                incomeExpenseLine.Amount.Currency = currencyRepository.GetCurrency(incomeExpenseLine.Amount.Currency.Id);
            }
            foreach (PaymentLine tenderLine in transaction.TenderLines)
            {
                // Tender types are reloaded for the transaction's store, and each payment keeps
                // its own currency with the exchange rate looked up for that currency id.
                tenderLine.Payment.TenderType = tenderTypeRepository.GetTenderById(tenderLine.Payment.TenderType.Id, transaction.Terminal.Store.Id, true);
                tenderLine.Payment.Amount.Currency = currencyRepository.GetCurrency(tenderLine.Payment.Amount.Currency.Id);
                tenderLine.Payment.CurrencyExchRate = currencyRepository.GetCurrencyExchRate(tenderLine.Payment.Amount.Currency.Id);
            }
            // Recalculation runs last, after calculators, items, tender types and currencies are
            // all in place, since it works from those objects.
            transaction.Calculate(false);
            return transaction;
        }

        /// <summary>
        /// Runs the recovery on the wrapped transaction in place and returns the same result
        /// object; the inner call's return value is ignored because it is that same transaction.
        /// </summary>
        private RetailTransactionActionResult RecoverRetailTransaction(RetailTransactionActionResult transactionActionResult, RetailTransaction oldTransaction, ILocalTransactionRepository localTransactionRepository,
        ILocalTerminalRepository terminalRepository, IStaffRepository staffRepository, ICurrencyRepository currencyRepository, ITenderTypeRepository tenderTypeRepository, ILocalItemRepository itemRepository)
        {
            RecoverRetailTransaction(transactionActionResult.Transaction, oldTransaction, localTransactionRepository, terminalRepository, staffRepository, currencyRepository,tenderTypeRepository,itemRepository);
            return transactionActionResult;
        }

        #endregion
    }
}
