/*
 * Copies master data into the local SQLite database one table at a time, then sends the stored
 * offline transactions. ReplicateAll saves the run's mode, batch size and progress callback in
 * fields. It then calls the generic Replicate once per table, in a fixed order. Each call gets a
 * fetch delegate wrapping a ReplicationRepository method and a mapper from service record to local
 * row. Replicate keeps a ReplicationStatus row per table that holds the last key, so an
 * incremental run resumes where the previous one stopped. Any exception stops the run, leaving the
 * later tables and the offline send undone.
 */
using System;
using System.Collections.Generic;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.SystemSettings;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Replication;
using Newtonsoft.Json;

namespace Infrastructure.Replication
{
    // Brings the service's master data into the local database and sends the transactions posted offline
    public class Main
    {
        /// <summary>
        /// Used whenever ReplicateAll is given a batch size of zero or less.
        /// </summary>
        private const int DefaultBatchSize = 10000;

        /// <summary>
        /// One repository serves every table fetch and also the sending of offline transactions.
        /// </summary>
        private readonly ReplicationRepository repository = new ReplicationRepository();
        /// <summary>
        /// These three fields hold the settings of the current ReplicateAll run and are read by
        /// every Replicate call, so all runs on one instance share them.
        /// </summary>
        private bool fullReplication;
        private int batchSize;
        private Action<string> progress;

        // databaseFilePath: empty for the file in the app's data folder
        public Main(string databaseFilePath)
        {
            // Null or empty keeps SqliteHelper's current path; a given path is set on the static
            // SqliteHelper, so it applies to every later connection opened through it, not only to
            // this instance's.
            if (!string.IsNullOrEmpty(databaseFilePath))
            {
                SqliteHelper.DatabaseFilePath = databaseFilePath;
            }
        }

        // A full replication replaces each table; otherwise each goes on from its last key. progress gets each table's status.
        public void ReplicateAll(string storeId, string terminalId, bool fullReplication, int batchSize, Action<string> progress = null)
        {
            this.fullReplication = fullReplication;
            // Example: a batch size of 0 or -5 becomes 10000.
            this.batchSize = batchSize > 0 ? batchSize : DefaultBatchSize;
            this.progress = progress;

            // Each fetch adapts one repository method to the (batch size, full flag, last key, max
            // key) arguments Replicate passes; the second lambda maps a service record to its
            // local row.
            Replicate((b, f, l, m) => repository.ReplicateItems(storeId, b, f, l, m),
                x => new ItemRow { Id = x.Id, Description = x.Description, Detail = x.Detail, UnitOfMeasureId = x.UnitOfMeasure?.Id, CrossSellingExists = x.CrossSellingExists });
            // Composite keys join their parts with '|', e.g. item 1000 and unit PCS give 1000|PCS.
            Replicate((b, f, l, m) => repository.ReplicateItemUnitOfMeasures(storeId, terminalId, b, f, l, m),
                x => new ItemUnitOfMeasureRow { Key = Key(x.ItemId, x.Id), ItemId = x.ItemId, Id = x.Id });
            Replicate((b, f, l, m) => repository.ReplicateUnitOfMeasure(b, f, l, m),
                x => new UnitOfMeasureRow { Id = x.Id, Description = x.Description });
            // Barcode text is stored upper-cased with the invariant culture, and a missing variant
            // or unit is stored as empty text rather than null.
            Replicate((b, f, l, m) => repository.ReplicateBarcodes(storeId, b, f, l, m),
                x => new BarcodeRow { Id = x.Id.ToUpperInvariant(), ItemId = x.ItemId, VariantId = x.VariantId ?? "", UnitOfMeasureId = x.UnitOfMeasureId ?? "" });
            Replicate((b, f, l, m) => repository.ReplInvBarcodeMasks(storeId, terminalId, b, f, l, m),
                x => new BarcodeMaskRow { Id = x.Id, Prefix = x.Prefix });
            // The segment number becomes text for the key, and the segment type is stored as its
            // enum number.
            Replicate((b, f, l, m) => repository.ReplInvBarcodeMaskSegments(storeId, terminalId, b, f, l, m),
                x => new BarcodeMaskSegmentRow { Key = Key(x.MaskId, x.Number.ToString()), MaskId = x.MaskId, Number = x.Number, SegmentType = (int)x.SegmentType, Length = x.Length, Decimals = x.Decimals });
            // Dimensions are stored as a JSON array of strings; a null list becomes [].
            Replicate((b, f, l, m) => repository.ReplicateItemVariantRegistration(storeId, b, f, l, m),
                x => new VariantRow { Key = Key(x.ItemId, x.Id), ItemId = x.ItemId, Id = x.Id, Dimensions = JsonConvert.SerializeObject(x.Dimensions ?? new List<string>()) });
            // The key is built from the raw fields before nulls are replaced; string.Join writes
            // null as empty, so S1, 1000, null, PCS, null, null gives S1|1000||PCS||, the same key
            // as with empty strings.
            Replicate((b, f, l, m) => repository.ReplicatePrice(storeId, b, f, l, m),
                x => new PriceRow
                {
                    Key = Key(x.StoreId, x.ItemId, x.VariantId, x.UnitOfMeasureId, x.CustomerDiscountGroup, x.LoyaltySchemeCode),
                    StoreId = x.StoreId, ItemId = x.ItemId, VariantId = x.VariantId ?? "", UnitOfMeasureId = x.UnitOfMeasureId ?? "",
                    CustomerDiscountGroup = x.CustomerDiscountGroup ?? "", LoyaltySchemeCode = x.LoyaltySchemeCode ?? "", UnitPrice = x.UnitPrice
                });
            // The image is the item's first image. It is null when the item or its image list is
            // missing or empty, because a null count makes the comparison false.
            Replicate((b, f, l, m) => repository.ReplicatePlu(storeId, b, f, l, m),
                x => new PluRow { Key = Key(x.PageId.ToString(), x.PageIndex.ToString()), PageId = x.PageId, PageIndex = x.PageIndex, ItemId = x.Item?.Id, Image = x.Item?.Images?.Count > 0 ? x.Item.Images[0].Image : null });
            // A null ItemId is stored as empty text.
            Replicate((b, f, l, m) => repository.ReplicateTaxSetup(b, f, l, m),
                x => new TaxSetupRow { ItemId = x.ItemId ?? "", TaxPercent = x.TaxPercent });
            Replicate((b, f, l, m) => repository.ReplicateStaff(storeId, b, f, l, m),
                x => new StaffRow { Id = x.Id, Password = x.Password ?? "" });
            Replicate((b, f, l, m) => repository.ReplicateStores(b, f, l, m),
                x => new StoreRow { Id = x.Id, CurrencyCode = x.Currency?.Id });
            Replicate((b, f, l, m) => repository.ReplicateTerminals(storeId, b, f, l, m),
                x => new TerminalRow
                {
                    Id = x.Id, StoreId = x.Store?.Id, StaffId = x.Staff?.Id, DefaultHospType = x.DefaultHospType,
                    AutoLogOffAfterMin = x.AutoLogOffAfterMin, TerminalType = x.TerminalType
                });
            Replicate((b, f, l, m) => repository.ReplicateCurrency(b, f, l, m),
                x => new CurrencyRow { Id = x.Id, Symbol = x.Symbol });
            Replicate((b, f, l, m) => repository.ReplicateCurrencyExchRate(b, f, l, m),
                x => new CurrencyExchRateRow { CurrencyCode = x.CurrencyCode, CurrencyFactor = x.CurrencyFactor });
            Replicate((b, f, l, m) => repository.ReplicateTenderType(b, f, l, m),
                x => new TenderTypeRow { Id = x.Id, Function = x.Function });
            Replicate((b, f, l, m) => repository.ReplicateStoreTenderTypes(storeId, b, f, l, m),
                x => new StoreTenderTypeRow
                {
                    Key = Key(x.StoreId, x.TenderTypeId), StoreId = x.StoreId, TenderTypeId = x.TenderTypeId, ValidOnMobilePOS = x.ValidOnMobilePOS,
                    RoundOff = x.RoundOff, RoundOffType = x.RoundOffType, ChangeTenderTypeId = x.ChangeTenderTypeId
                });
            Replicate((b, f, l, m) => repository.ReplicateStoreTenderTypeCurrency(storeId, b, f, l, m),
                x => new StoreTenderTypeCurrencyRow { Key = Key(x.StoreId, x.TenderTypeId, x.CurrencyCode), StoreId = x.StoreId, TenderTypeId = x.TenderTypeId, CurrencyCode = x.CurrencyCode });
            // This fetch ignores all four arguments, so batch size, mode and keys play no part in
            // it.
            Replicate((b, f, l, m) => repository.ReplicateSystemSettings(),
                x => new SystemSettingRow { Id = x.Id, Value = x.Value });
            Replicate((b, f, l, m) => repository.ReplicateHospType(storeId, b, f, l, m),
                x => new HospTypeRow { Id = x.Id, ColorSetId = x.ColorSetId, ActionSetId = x.ActionSetId });
            Replicate((b, f, l, m) => repository.ReplicateRestaurantMenuType(storeId, b, f, l, m),
                x => new RestaurantMenuTypeRow { Key = Key(x.StoreId, x.Id), StoreId = x.StoreId, Id = x.Id, CodeOnPos = x.CodeOnPos });
            Replicate((b, f, l, m) => repository.ReplicateStaffStoreLink(storeId, b, f, l, m),
                x => new StaffStoreLinkRow { Key = Key(x.StaffId, x.StoreId), StaffId = x.StaffId, StoreId = x.StoreId, DefaultHospType = x.DefaultHospType });
            Replicate((b, f, l, m) => repository.ReplicateHospStatusColorSetline(b, f, l, m),
                x => new HospColorSetLineRow { Key = Key(x.SetId, x.StatusId), SetId = x.SetId, StatusId = x.StatusId, Color = x.Color });
            Replicate((b, f, l, m) => repository.ReplicateHospStatusActionSetline(b, f, l, m),
                x => new HospActionSetLineRow { Key = Key(x.SetId, x.StatusId), SetId = x.SetId, StatusId = x.StatusId });
            Replicate((b, f, l, m) => repository.ReplicateHospDiningTblMainStatus(b, f, l, m),
                x => new HospMainStatusRow { Id = x.Id, Description = x.Description });
            // The whole record is serialized to JSON and kept in a single column.
            Replicate((b, f, l, m) => repository.ReplicateHospStandardText(b, f, l, m),
                x => new HospStandardTextRow { Json = JsonConvert.SerializeObject(x) });

            // Reached only when every table above replicated without an exception.
            SendOffLineTransactions();
        }

        // Fetches the table in batches until none remain; each batch and the table's status are written in one go
        private void Replicate<TRecord, TRow>(Func<int, bool, string, string, ReplResponse<TRecord>> fetch, Func<TRecord, TRow> toRow)
        {
            // One connection serves all batches of this table and is disposed when the table
            // finishes or fails.
            using (var db = SqliteHelper.GetConnection())
            {
                // The mapping supplies the table name, which also keys the ReplicationStatus row,
                // and the primary key information tested below.
                var mapping = db.GetMapping<TRow>();
                // Rows with a key of their own replace the record they change; rows numbered by the table are added
                var keyed = mapping.PK?.IsAutoInc != true;
                // A table seen for the first time starts with a fresh status whose LastKey is
                // null.
                var status = db.Find<ReplicationStatus>(mapping.TableName) ?? new ReplicationStatus { TableName = mapping.TableName };
                // A full run starts from the beginning; an incremental one resumes after the saved
                // LastKey, with null treated as empty.
                var lastKey = fullReplication ? "" : status.LastKey ?? "";
                // MaxKey starts empty on each run and afterwards passes back whatever the service
                // returned in the previous batch.
                var maxKey = "";
                // The status is marked as updating, with zeroed counters, and saved before the
                // first fetch and outside any batch transaction.
                status.Updating = true;
                status.RecordsReceived = 0;
                status.RecordsRemaining = 0;
                status.LastUpdated = DateTime.Now;
                db.InsertOrReplace(status);
                try
                {
                    // The table is emptied only once, inside the first batch's transaction: a
                    // failure while writing that batch undoes the delete too, and a failure in the
                    // first fetch deletes nothing. A full run whose first batch is empty still
                    // ends with an empty table.
                    var clear = fullReplication;
                    ReplResponse<TRecord> response;
                    do
                    {
                        // Each fetch continues from the keys returned by the previous batch.
                        response = fetch(batchSize, fullReplication, lastKey, maxKey);
                        lastKey = response.LastKey ?? "";
                        maxKey = response.MaxKey ?? "";
                        db.RunInTransaction(() =>
                        {
                            if (clear)
                            {
                                db.DeleteAll<TRow>();
                                clear = false;
                            }
                            foreach (var record in response.Records)
                            {
                                // keyed is also true when the table has no primary key, since a
                                // null PK makes the test above true.
                                if (keyed)
                                {
                                    db.InsertOrReplace(toRow(record));
                                }
                                else
                                {
                                    db.Insert(toRow(record));
                                }
                            }
                            // The status is written in the same transaction as the rows, so its
                            // LastKey matches what was committed, and after a failure the next
                            // incremental run resumes after the last committed batch. Example:
                            // batches of 10000 and 2500 records leave RecordsReceived at 12500.
                            status.LastKey = lastKey;
                            status.MaxKey = maxKey;
                            status.RecordsReceived += response.Records.Count;
                            status.RecordsRemaining = response.RecordsRemaining;
                            status.LastUpdated = DateTime.Now;
                            db.InsertOrReplace(status);
                        });
                        // Progress is reported after each committed batch, with a status string
                        // read back through a new ReplicationStatusRepository.
                        progress?.Invoke(new ReplicationStatusRepository().GetLastUpdatingTableStatus());
                    }
                    while (response.RecordsRemaining > 0);
                }
                finally
                {
                    // Runs even when a fetch or write throws, so the status is not left marked as
                    // updating; the exception still propagates and stops ReplicateAll.
                    status.Updating = false;
                    db.InsertOrReplace(status);
                }
            }
        }

        private void SendOffLineTransactions()
        {
            var transactionRepository = new TransactionRepository();
            OffLineTransaction offLineTransaction;
            // Sends stored transactions one at a time, each in its own ReplicateTransaction, until
            // none is left.
            while ((offLineTransaction = transactionRepository.GetFirstOffLineTransaction(false)) != null)
            {
                var list = new ReplicateTransaction();
                list.Transactions.Add(offLineTransaction.RetailTransaction);
                // A rejection throws before the delete, so this transaction and any after it stay
                // stored, and the next run starts again with this one.
                if (!repository.ReplicateTransaction(list))
                {
                    throw new Exception("The service did not take the offline transaction " + offLineTransaction.RetailTransaction.Id);
                }
                // A transaction is deleted only after the service has accepted it.
                transactionRepository.DeleteOffLineTransaction(offLineTransaction.RetailTransaction.Id, false);
            }
        }

        private static string Key(params string[] fields)
        {
            // Null fields join as empty text, e.g. A, null, B gives A||B.
            return string.Join("|", fields);
        }
    }
}
