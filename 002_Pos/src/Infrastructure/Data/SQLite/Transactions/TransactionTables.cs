using System;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions
{
    // Tax percentage by item id; the empty item id holds the percentage for all other items
    [Table("TaxSetup")]
    public class TaxSetupRow
    {
        [PrimaryKey]
        public string ItemId { get; set; }
        public decimal TaxPercent { get; set; }
    }

    // The transaction in progress, kept whole as JSON
    [Table("UnfinishedTransaction")]
    public class UnfinishedTransactionRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Json { get; set; }
        public DateTime Saved { get; set; }
    }

    [Table("TransactionHistory")]
    public class TransactionHistoryRow
    {
        [PrimaryKey, AutoIncrement]
        public int Seq { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransactionNumber { get; set; }
    }

    [Table("TenderHistory")]
    public class TenderHistoryRow
    {
        [PrimaryKey, AutoIncrement]
        public int Seq { get; set; }
        public string RetailTransactionId { get; set; }
        public int LineNumber { get; set; }
        public string Json { get; set; }
    }

    // A transaction posted while offline, waiting to be sent to the service
    [Table("OffLineTransaction")]
    public class OffLineTransactionRow
    {
        [PrimaryKey, AutoIncrement]
        public int Seq { get; set; }
        [Indexed]
        public string TransactionId { get; set; }
        public string Json { get; set; }
        public string Email { get; set; }
        public bool EmailSent { get; set; }
        public bool Posted { get; set; }
    }
}
