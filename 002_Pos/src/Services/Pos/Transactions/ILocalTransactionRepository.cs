/*
 * Declares the on-device transaction store, which covers local item prices and tax setup,
 * unfinished transactions, transaction and tender history, and offline transactions. Offline
 * transactions are handled one at a time: GetFirstOffLineTransaction fetches one,
 * GetOffLineTransactionCount reports how many remain, MarkOffLineTransactionAsPosted records the
 * new id and transaction number, and DeleteOffLineTransaction removes one by id. Unfinished
 * transactions follow the same first-then-delete-by-id shape. Many methods take an optional
 * ILocalServiceContext that defaults to null.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace MelriVik.Omni.Domain.Services.Pos.Transactions
{
    public interface ILocalTransactionRepository : ITransactionRepository
    {
        decimal GetItemPrice(string storeId, string itemId, string variantId, string uomId, string customerDiscountGroup, string loyaltySchemeCode);

        Dictionary<string, string> GetTaxSetup();

        void SaveUnfinishedTransaction(RetailTransaction transaction);

        void DeleteUnfinishedTransaction(string id, ILocalServiceContext context = null);

        RetailTransaction GetFirstUnfinishedTransaction(ILocalServiceContext context = null);

        void SaveToTransactionHistory(RetailTransaction transaction);

        void DeleteTransactionHistory();

        List<TransactionHistoryDTO> GetTransactionHistory();

        /// <summary>
        /// Tender history is keyed by retail transaction id, so both adding and removing a payment
        /// line need that id alongside the line.
        /// </summary>
        void SaveTenderLineToTenderHistory(string retailTransactionId, PaymentLine tenderLine);

        void RemoveTenderLineFromTenderHistory(string retailTransactionId, PaymentLine tenderLine);

        void DeleteTenderHistory();

        List<TenderHistoryDTO> GetTenderHistory();

        /// <summary>
        /// The recursive flag also appears on DeleteOffLineTransaction.
        /// </summary>
        DataModel.Pos.Transactions.OffLineTransaction GetFirstOffLineTransaction(bool recursive, ILocalServiceContext context = null);

        long GetOffLineTransactionCount(ILocalServiceContext context = null);

        void DeleteOffLineTransaction(string id, bool recursive, ILocalServiceContext context = null);

        void PostOffLineTransaction(DataModel.Pos.Transactions.OffLineTransaction transaction);

        void UpdateTransactionEmail(DataModel.Pos.Transactions.RetailTransaction transaction, string email, ILocalServiceContext context = null);

        void MarkOffLineTransactionEmailAsSent(string transactionID, ILocalServiceContext context = null);

        void MarkOffLineTransactionAsPosted(string transactionID, string newID, string newTransactionNumber, ILocalServiceContext context = null);

    }
}
