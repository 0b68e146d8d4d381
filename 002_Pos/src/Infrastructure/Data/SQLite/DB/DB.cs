/*
 * Creates and drops the app's SQLite schema from a single list of row types, so both operations
 * cover the same tables. CreateTables may first point SqliteHelper at another database file, which
 * also changes where later connections open; DeleteDB drops every listed table through a
 * connection to the current file. Repositories such as CurrencyRepository query these tables, so
 * the tables need to exist before those queries run.
 */
using System;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hints;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.SystemSettings;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using SQLite;
using LogRow = MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log.LogRow;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB
{
    public static class DB
    {
        /// <summary>
        /// Adding a row class here makes CreateTables create its table and DeleteDB drop it; a row
        /// type left out is neither created nor dropped.
        /// </summary>
        private static readonly Type[] Tables =
        {
            typeof(ReplicationStatus), typeof(ItemRow), typeof(ItemUnitOfMeasureRow), typeof(UnitOfMeasureRow), typeof(BarcodeRow),
            typeof(BarcodeMaskRow), typeof(BarcodeMaskSegmentRow), typeof(VariantRow), typeof(PriceRow), typeof(PluRow),
            typeof(StoreRow), typeof(TerminalRow), typeof(StaffRow), typeof(CurrencyRow), typeof(CurrencyExchRateRow),
            typeof(StoreTenderTypeCurrencyRow), typeof(TenderTypeRow), typeof(StoreTenderTypeRow), typeof(TaxSetupRow),
            typeof(UnfinishedTransactionRow), typeof(TransactionHistoryRow), typeof(TenderHistoryRow), typeof(OffLineTransactionRow),
            typeof(LogRow), typeof(HintRow), typeof(SystemSettingRow), typeof(HospTypeRow), typeof(RestaurantMenuTypeRow),
            typeof(StaffStoreLinkRow), typeof(HospColorSetLineRow), typeof(HospActionSetLineRow), typeof(HospStandardTextRow),
            typeof(HospMainStatusRow)
        };

        // databaseFilePath: empty for the file in the app's data folder
        public static void CreateTables(string databaseFilePath)
        {
            // A null or empty path keeps SqliteHelper's current path; a non-empty one is stored
            // before the connection opens, so both this connection and later ones use that file.
            if (!string.IsNullOrEmpty(databaseFilePath))
            {
                SqliteHelper.DatabaseFilePath = databaseFilePath;
            }
            using (var db = SqliteHelper.GetConnection())
            {
                // sqlite-net creates missing tables and adds missing columns to existing ones, so
                // calling this again on an existing database keeps the data already stored.
                db.CreateTables(CreateFlags.None, Tables);
            }
        }

        public static void DeleteDB()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                foreach (var table in Tables)
                {
                    // GetMapping builds the table mapping from the type's attributes, e.g. the
                    // "Currency" table for CurrencyRow; only the tables are dropped, the file
                    // stays, and CreateTables can rebuild them.
                    db.DropTable(db.GetMapping(table));
                }
            }
        }
    }
}
