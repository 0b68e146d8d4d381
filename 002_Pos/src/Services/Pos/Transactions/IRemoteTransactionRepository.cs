using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.Services.Pos.Staffs;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;

namespace MelriVik.Omni.Domain.Services.Pos.Transactions
{
    /// <summary>
    /// The retail calls that post, calculate, refund or fetch a suspended transaction take six
    /// local repositories (transaction, terminal, staff, currency, tender type, item) as arguments
    /// on every call instead of holding them, so a caller must have all six at hand. The
    /// hospitality calls take only the transaction. Store, terminal, transaction and receipt ids
    /// cross this interface as strings throughout, so a swapped positional argument still compiles.
    /// </summary>
    public interface IRemoteTransactionRepository : ITransactionRepository
    {
        /// <summary>
        /// Post a transaction to the BOB POS, where the calculation is performed, as well as validating of the information entered.
        /// If errors occur [because of Connectivity problems or other], the transaction information object in IRetailSalesTransction will have its property "TransactionHasError" set
        /// and the property "TransactionError" will explain the error that occured.
        /// Normally, when there are no errors, all data has been filled in in the original transaction object, so at time of writing, the whole object has been filled in with values 
        /// The whole transaction is returned in RetailTransaction, including all calculations, so the property Total is set to the final sales total, and all Totals for all the sub properties [All TotalAmount and TotalAmountWithoutTax]
        /// 
        /// You can call this as many times as wanted, to iteratively get the calculations to include all details. 
        /// So first you add Ítems to the transaction, Run this, and then the discount totals are set. Then you can add loyalty card information, run again, and discounts can be vaccume, but set. Then a discount amount for loyalty points may be set
        /// and one more run can produce information about loyaltypoints [how many will be registered, perhaps some ITEMS gives loyaltypoints, so its a separate amount from loyaltypoints in the card+discounts]
        /// etc
        /// </summary>
        /// <param name="retailTransaction">Notice that Only the Retail_TransactionPrimaryKey and the sublines are sent to the BOB POS, so if other information is needed afterwards, its just dismissed.</param>
        /// <returns>Notice that Only the Retail_TransactionPrimaryKey and the sublines are sent to the BOB POS, so if other information is needed afterwards, its just dismissed.
        /// After this action, the retailTransaction object Is updated with all new information, so after this, the scenario is ready for payments etc.
        /// </returns>
        RetailTransactionActionResult PostRetailTransaction(DataModel.Pos.Transactions.RetailTransaction retailTransaction, 
                                                            ILocalTransactionRepository localTransactionRepository,
                                                            ILocalTerminalRepository terminalRepository,
                                                            IStaffRepository staffRepository,
                                                            ICurrencyRepository currencyRepository,
                                                            ITenderTypeRepository tenderTypeRepository,
                                                            ILocalItemRepository itemRepository);
        
        /// <summary>
        /// Takes only the hospitality transaction. None of the local repositories passed to
        /// PostRetailTransaction reach this call, so nothing looked up through them on the retail
        /// side is supplied here.
        /// </summary>
        HospTransactionActionResult PostHospTransaction(DataModel.Pos.Transactions.HospTransaction hospTransaction);

        
        /// <summary>
        /// Offline posting has its own result type, OffLineRetailTransactionActionResult. Unlike
        /// PostRetailTransaction, which takes the same transaction type, it takes no local
        /// repositories.
        /// </summary>
        OffLineRetailTransactionActionResult PostOffLineRetailTransaction(DataModel.Pos.Transactions.RetailTransaction retailTransaction);

        /// <summary>
        /// Post a transaction to the BOB POS, where the calculation is performed, as well as validating of the information entered.
        /// If errors occur [because of Connectivity problems or other], the transaction information object in IRetailSalesTransction will have its property "TransactionHasError" set
        /// and the property "TransactionError" will explain the error that occured.
        /// Notice that this method doesn't post the Sales Transaction, but only validate the transaction information, 
        /// so the prices can be validated etc, and NO change is done to the Sales objects. Normally this method is called to se the combined prices, including discounts etc
        /// as that's not determined til the whole transactyion is complete,
        /// 
        /// Normally, when there are no errors, all data has been filled in in the original transaction object, so at time of writing, the whole object has been filled in with values 
        /// 
        /// The whole transaction is returned in RetailTransaction, including all calculations, so the property Total is set to the final sales total, and all Totals for all the sub properties [All TotalAmount and TotalAmountWithoutTax]
        /// 
        /// You can call this as many times as wanted, to iteratively get the calculations to include all details. 
        /// So first you add Ítems to the transaction, Run this, and then the discount totals are set. Then you can add loyalty card information, run again, and discounts can be vaccume, but set. Then a discount amount for loyalty points may be set
        /// and one more run can produce information about loyaltypoints [how many will be registered, perhaps some ITEMS gives loyaltypoints, so its a separate amount from loyaltypoints in the card+discounts]
        /// etc
        /// </summary>
        /// <param name="retailTransaction"></param>
        /// <returns></returns>
        RetailTransactionActionResult RetailTransactionCalc(DataModel.Pos.Transactions.RetailTransaction retailTransaction,
                                                            ILocalTransactionRepository localTransactionRepository,
                                                            ILocalTerminalRepository terminalRepository,
                                                            IStaffRepository staffRepository,
                                                            ICurrencyRepository currencyRepository,
                                                            ITenderTypeRepository tenderTypeRepository,
                                                            ILocalItemRepository itemRepository);

        /// <summary>
        /// Hospitality counterpart of RetailTransactionCalc. It has the same single-argument shape
        /// and the same result type as PostHospTransaction, so the result alone does not tell which
        /// of the two calls produced it.
        /// </summary>
        HospTransactionActionResult HospTransactionCalc(DataModel.Pos.Transactions.HospTransaction hospTransaction);

        /// <summary>
        /// Both extra arguments are required. selectedMenuTypes is a list of plain strings, not
        /// RestaurantMenuType objects, and unlockTransaction has no default, so every caller must
        /// choose it explicitly.
        /// </summary>
        HospTransactionActionResult SaveHospTransaction(DataModel.Pos.Transactions.HospTransaction hospTransaction,
                                                        List<string> selectedMenuTypes, 
                                                        bool unlockTransaction);

        /// <summary>
        /// Gets a retail transaction with a specific RetailID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        RetailTransaction GetSuspendedRetailTransaction(string id,
                                                        ILocalTransactionRepository localTransactionRepository,
                                                        ILocalTerminalRepository terminalRepository, 
                                                        IStaffRepository staffRepository, 
                                                        ICurrencyRepository currencyRepository, 
                                                        ITenderTypeRepository tenderTypeRepository, 
                                                        ILocalItemRepository itemRepository);

        /// <summary>
        /// Gets a sales transaction with its id, using the Overwrite parameter to set up the correct Id's for information that is available in the sales transaction [All the RetailId and RetailTransId info]
        /// Notice the following for use of this method:
        /// The call filles in all properties that are available in the Sales Transaction Tables, so the Overwrite object has enough information to add lines of its own.
        /// BUT: The properties of the following objects are not set:
        ///     All the "LookedUp" properties are reset to false [remember to call the Lookup methods after adding new items/loyaltycard]
        ///     sales.Customer, sales.Staff is not set, though sales.Customer.Id and sales.StaffId has been filled in.
        ///     all Totals in the Transaction Object are reset to 0, as they will be lookedup again when the calculation is performed. Props. with "Amount" suffix are the ones in the database.
        ///     
        ///     If lines were getting discounts [say, a discount code was attached to the sales transaction], then the discount total will be validated when the Trasaction is Calculated.
        ///     
        /// All the Payments in the transaction will need to be validated as well, if they are using a Foreign currency, as the Exchange rate will be redetermined again. So if you want to convert a foreign currency 
        /// tender-line to another foreign currency, be aware that the actual amount will then differ. So this is only for settling a partial transaction
        /// 
        /// NB: IF an error occures [such as no connection to BOB POS], the Id property of the sales object is ""
        /// </summary>
        /// <param name="id"></param>
        /// <param name="emptyTransactionToOverwrite"></param>
        /// <returns></returns>
        HospTransactionActionResult GetSavedHospTransaction(string id, HospTransaction emptyTransactionToOverwrite);


        /// <summary>
        /// Returns a list of all suspended sales transactions
        /// </summary>
        /// <returns></returns>
        List<SuspendedTransaction> GetAllSuspendedTransactions(string storeId);

        /// <summary>
        ///suspends a Retail sales transaction. 
        ///Basically this marks the sales transaction as "in suspension"
        /// 
        ///You can at any given time have an amount of suspended transactions. Say, only one can "sit" at the sales counter at a given time, then the others are suspended.
        ///you just resume the sales you want. If the Suspend parameter is sent to the GetSalesTransaction method, then the suspension is immediately ended once its taken from the BOB POS.
        ///There is no collission detection, stating which user has suspended, so you should be careful, so only the right people handle this, and so that they dont unsuspend someone elses transaction
        /// </summary>
        /// <param name="retailTransaction"></param>
        /// <param name="identifier"></param>
        void SuspendRetailTransaction(RetailTransaction retailTransaction, string identifier);

        /// <summary>
        /// Like SuspendRetailTransaction this returns void, so unlike the post and calc calls there
        /// is no result object to inspect.
        /// </summary>
        void SuspendHospTransaction(DataModel.Pos.Transactions.HospTransaction hospTransaction, string identifier);

        /// <summary>
        /// Returns the loyalty model LoyTransaction rather than RetailTransaction. It is keyed by
        /// receipt number alone, without the store and terminal ids that GetJournalTransaction and
        /// the print calls require.
        /// </summary>
        LoyTransaction GetTransactionByReceiptNumber(string receiptNumber);

        /// <summary>
        /// ONLY CALL THIS WHEN YOU WANT TO CALCULATE A REFUND OVER A SEVERAL TRANSACTIONS
        /// 
        /// if you just want to fetch a transaction for refunding, call GetSalesTransaction with the RefundingMode boolean = true
        /// Performs the same operations as the RetailTransactionPostRetailTransaction, but the returned retail transaction will not have receiptinformation etc. Only information to calculate the effect of the transaction, like Sales Tax etc, but no discounts.
        /// This function is used when you want to gather information about several transactions for returning items, but don't want to "lock" the BOB POS until all transactiosn are run. So gather the info in all given transactions, and then SEND to the BOB POS in one transaction.
        /// </summary>
        /// <param name="retailTransaction"></param>
        /// <returns></returns>
        RetailTransactionActionResult CalculateRefundTransaction(DataModel.Pos.Transactions.RetailTransaction retailTransaction, 
                                                                ILocalTransactionRepository localTransactionRepository,
                                                                ILocalTerminalRepository terminalRepository,
                                                                IStaffRepository staffRepository,
                                                                ICurrencyRepository currencyRepository,
                                                                ITenderTypeRepository tenderTypeRepository,
                                                                ILocalItemRepository itemRepository);

        /// <summary>
        /// Checks a TenderLine [Actual Tenderline or what have you], for proper details, using the cash discretion rules defined in the BOB Pos system.
        /// The properties Validated and ValidatedWithMessage of the HospTransactionActionResult object will be filled in with status and possible errors
        /// </summary>
        /// <param name="hospTransaction"></param>
        /// <param name="orderId"></param>
        /// <param name="seatToPayId"></param>
        /// <returns></returns>
        HospTransactionActionResult SplitPayHospTransaction(HospTransaction hospTransaction, string orderId, string seatToPayId);

        /// <summary>
        /// Performs no-fiscal receipt printing on the BOB POS 
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="transactionNumber"></param>
        /// <param name="printCustomerPaymentReceiptCopy"></param>
        /// <param name="printMerchantPaymentReceiptCopy"></param>
        /// <returns></returns>
        string PrintReceipt(string storeId, string terminalId, string transactionNumber, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy);

        /// <summary>
        /// This is a helper method, so Apps don'thave to wait for the printer to do the print, but can just call this, and "ship" the transaction away
        /// This method retrieves buffered transaction receipts, that was sent to BOB POS, and can be printed on via PrintReceipt above 
        /// so if the users click "Print", this will work, until receipts has been flushed out after a period
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="transactionNumber"></param>
        /// <returns></returns>
        List<string> PrintBuffer(string storeId, string terminalId, string transactionNumber);

        /// <summary>
        /// This emails the current receipt to the receiver [given email], and produce a no-fiscal receipt. Only the Email is sent to the back-end, nothing else
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="transactionId"></param>
        /// <param name="eMail"></param>
        /// <returns></returns>
        bool EmailReceipt(string storeId, string terminalId, string transactionId, string eMail);

        /// <summary>
        /// This is for printing a specific tenderline, so the user can peek at an credit-card tender line to print the receipt for the customer to read
        /// </summary>
        /// <param name="tenderLine"></param>
        /// <param name="printAsCopy"></param>
        /// <param name="printCustomerPaymentReceiptCopy"></param>
        /// <param name="printMerchantPaymentReceiptCopy"></param>
        /// <returns></returns>
        string PrintTenderReceipt(PaymentLine tenderLine, bool printAsCopy, bool printCustomerPaymentReceiptCopy, bool printMerchantPaymentReceiptCopy);

        /// <summary>
        /// Handles Slip Payment, so the signing is done after the ENTIRE transaction is handled [needs a transaction number and a list of applied Slip payments]
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="receiptId"></param>
        /// <param name="transactionId"></param>
        /// <param name="slipPayments"></param>
        /// <returns></returns>
        bool SendSlip(string storeId, string terminalId, string receiptId, string transactionId, List<SlipPayment> slipPayments);

        /// <summary>
        /// /Returns a number of transactions count.
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="numberOfTransactionsToGet"></param>
        /// <returns></returns>
        List<TransactionJournalEntry> GetLatestTransactions(string storeId, string terminalId, int numberOfTransactionsToGet, bool getMobileTransactions, bool getStationaryTransactions, string specificReceiptNumberToGet = "");

        /// <summary>
        /// Gets the full transaction as it lookd like in the POS journal
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="terminalId"></param>
        /// <param name="transactionNumber"></param>
        /// <returns></returns>
        JournalTransaction GetJournalTransaction(string storeId, string terminalId, string transactionNumber);

        /// <summary>
        /// Returns void, while PrintReceipt and PrintTenderReceipt return a string. receiptInfo is
        /// an open string-to-string map whose keys this interface does not define. staffId is
        /// required here, though the other print calls take none.
        /// </summary>
        void PrintSettlement(string storeId, string terminalId, string staffId, Dictionary<string, string> receiptInfo);

        /// <summary>
        /// The three search arguments are all strings in the order cardId, accountId, searchKey, so
        /// swapping them compiles without error. Results use LoyTransaction, the same model as
        /// GetTransactionByReceiptNumber.
        /// </summary>
        List<LoyTransaction> TransactionSearch(string cardId, string accountId, string searchKey);
    }
}
