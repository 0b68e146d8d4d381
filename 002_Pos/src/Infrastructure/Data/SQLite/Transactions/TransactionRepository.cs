/*
 * Keeps the POS's local transaction state in SQLite: the transaction in progress, a history of
 * transaction numbers, tender lines, and the queue of transactions posted offline. Each method
 * opens its own connection from SqliteHelper and disposes it before returning, so no connection is
 * shared between calls. Whole objects are stored as JSON through ToJson and FromJson, which share
 * one set of settings so a stored object reads back with its types. The offline queue is worked in
 * Seq order: PostOffLineTransaction adds a row, GetFirstOffLineTransaction picks the oldest
 * pending one, and MarkOffLineTransactionAsPosted or DeleteOffLineTransaction finish it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using Newtonsoft.Json;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions
{
    public class TransactionRepository : ILocalTransactionRepository
    {
        // Type names keep the sale lines' retail items retail items
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        public decimal GetItemPrice(string storeId, string itemId, string variantId, string uomId, string customerDiscountGroup, string loyaltySchemeCode)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // When FindPrice returns null the result is 0, so the caller can't tell a missing
                // price from a zero price.
                return ItemRepository.FindPrice(db, storeId, itemId, variantId, uomId, customerDiscountGroup, loyaltySchemeCode)?.UnitPrice ?? 0;
            }
        }

        public Dictionary<string, string> GetTaxSetup()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // ToList runs the query before ToDictionary; ItemId is the primary key, so keys
                // don't repeat. Percentages become invariant-culture strings, the form
                // VATTaxCalculator parses back.
                return db.Table<TaxSetupRow>().ToList().ToDictionary(x => x.ItemId, x => x.TaxPercent.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void SaveUnfinishedTransaction(RetailTransaction transaction)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Keyed by the transaction id: saving the same transaction again replaces its row
                // and refreshes Saved.
                db.InsertOrReplace(new UnfinishedTransactionRow { Id = transaction.Id, Json = ToJson(transaction), Saved = DateTime.Now });
            }
        }

        public void DeleteUnfinishedTransaction(string id, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.Delete<UnfinishedTransactionRow>(id);
            }
        }

        public RetailTransaction GetFirstUnfinishedTransaction(ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // With several rows, the one saved least recently comes back; every save moves a
                // transaction to the back.
                var row = db.Table<UnfinishedTransactionRow>().OrderBy(x => x.Saved).FirstOrDefault();
                return row == null ? null : FromJson<RetailTransaction>(row.Json);
            }
        }

        public void SaveToTransactionHistory(RetailTransaction transaction)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Seq is assigned by the database on insert, which gives GetTransactionHistory its
                // order.
                db.Insert(new TransactionHistoryRow { StoreId = transaction.Terminal.Store.Id, TerminalId = transaction.Terminal.Id, TransactionNumber = transaction.TransactionNumber });
            }
        }

        public void DeleteTransactionHistory()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.DeleteAll<TransactionHistoryRow>();
            }
        }

        // Latest first
        public List<TransactionHistoryDTO> GetTransactionHistory()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // ToList ends the SQL query before Select builds the DTOs in memory.
                return db.Table<TransactionHistoryRow>().OrderByDescending(x => x.Seq).ToList()
                    .Select(x => new TransactionHistoryDTO { StoreId = x.StoreId, TerminalId = x.TerminalId, TransactionNumber = x.TransactionNumber }).ToList();
            }
        }

        public void SaveTenderLineToTenderHistory(string retailTransactionId, PaymentLine tenderLine)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // The whole payment line goes in as JSON; the transaction id and line number are
                // also kept as columns so RemoveTenderLineFromTenderHistory can find the row.
                db.Insert(new TenderHistoryRow { RetailTransactionId = retailTransactionId, LineNumber = tenderLine.LineNumber, Json = ToJson(tenderLine) });
            }
        }

        public void RemoveTenderLineFromTenderHistory(string retailTransactionId, PaymentLine tenderLine)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Deletes every row with that transaction id and line number, not just one.
                db.Execute("DELETE FROM TenderHistory WHERE RetailTransactionId = ? AND LineNumber = ?", retailTransactionId, tenderLine.LineNumber);
            }
        }

        public void DeleteTenderHistory()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.DeleteAll<TenderHistoryRow>();
            }
        }

        // Oldest first
        public List<TenderHistoryDTO> GetTenderHistory()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Rows come back in insert order and only the payment line is rebuilt; the
                // transaction id column isn't returned.
                return db.Table<TenderHistoryRow>().OrderBy(x => x.Seq).ToList()
                    .Select(x => new TenderHistoryDTO { TenderLine = FromJson<PaymentLine>(x.Json) }).ToList();
            }
        }

        // The oldest transaction not yet posted; recursive: also one posted whose receipt e-mail is not sent yet
        public OffLineTransaction GetFirstOffLineTransaction(bool recursive, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // All rows are read, then filtered in memory in Seq order. Example: row 1 posted
                // with an unsent e-mail, row 2 not posted: recursive picks row 1, non-recursive
                // picks row 2.
                var row = db.Table<OffLineTransactionRow>().OrderBy(x => x.Seq).ToList()
                    .FirstOrDefault(x => !x.Posted || (recursive && !string.IsNullOrEmpty(x.Email) && !x.EmailSent));
                // Only the retail transaction is restored; the row's Email, EmailSent and Posted
                // values aren't carried into the result.
                return row == null ? null : new OffLineTransaction { RetailTransaction = FromJson<RetailTransaction>(row.Json) };
            }
        }

        // The transactions not yet posted
        public long GetOffLineTransactionCount(ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Posted rows kept only for their e-mail are not counted.
                return db.Table<OffLineTransactionRow>().Where(x => !x.Posted).Count();
            }
        }

        // The row holds the transaction with its e-mail state, so it goes whole whether recursive or not
        public void DeleteOffLineTransaction(string id, bool recursive, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.Execute("DELETE FROM OffLineTransaction WHERE TransactionId = ?", id);
            }
        }

        public void PostOffLineTransaction(OffLineTransaction transaction)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Email is left null and Posted false, so the row is pending, and it isn't picked
                // for an e-mail until UpdateTransactionEmail sets an address.
                db.Insert(new OffLineTransactionRow { TransactionId = transaction.RetailTransaction.Id, Json = ToJson(transaction.RetailTransaction) });
            }
        }

        public void UpdateTransactionEmail(RetailTransaction transaction, string email, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Resetting EmailSent lets a posted row be picked again by a recursive
                // GetFirstOffLineTransaction until MarkOffLineTransactionEmailAsSent runs.
                db.Execute("UPDATE OffLineTransaction SET Email = ?, EmailSent = 0 WHERE TransactionId = ?", email, transaction.Id);
            }
        }

        public void MarkOffLineTransactionEmailAsSent(string transactionID, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                db.Execute("UPDATE OffLineTransaction SET EmailSent = 1 WHERE TransactionId = ?", transactionID);
            }
        }

        // The service gave the posted transaction its own id and number
        public void MarkOffLineTransactionAsPosted(string transactionID, string newID, string newTransactionNumber, ILocalServiceContext context = null)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // ToList loads the matching rows before they are changed. Every row with the old
                // id is rewritten, so later calls must use newID.
                foreach (var row in db.Table<OffLineTransactionRow>().Where(x => x.TransactionId == transactionID).ToList())
                {
                    var transaction = FromJson<RetailTransaction>(row.Json);
                    // The id and number change inside the JSON as well as in the TransactionId
                    // column, so a later FromJson returns the new values.
                    transaction.Id = newID;
                    transaction.TransactionNumber = newTransactionNumber;
                    row.TransactionId = newID;
                    row.Json = ToJson(transaction);
                    row.Posted = true;
                    db.Update(row);
                }
            }
        }

        private static string ToJson(object value)
        {
            // With TypeNameHandling.Auto, type names are written where a value's type differs from
            // its declared type, and FromJson reads them back with the same settings.
            return JsonConvert.SerializeObject(value, JsonSettings);
        }

        private static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, JsonSettings);
        }
    }
}
