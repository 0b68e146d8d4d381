/*
 * SQLite table mappings for currencies, exchange rates and store tender-type currency links, each
 * keyed by a string primary key that CurrencyRepository passes to Find or orders by.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies
{
    [Table("Currency")]
    public class CurrencyRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Symbol { get; set; }
    }

    [Table("CurrencyExchRate")]
    public class CurrencyExchRateRow
    {
        [PrimaryKey]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// The factor that turns a foreign amount into store currency, as in
        /// PayableTransaction.GetAmountInStoreCurrency, e.g. 20 at a factor of 0.5 counts as 10.00.
        /// </summary>
        public decimal CurrencyFactor { get; set; }
    }

    [Table("StoreTenderTypeCurrency")]
    public class StoreTenderTypeCurrencyRow
    {
        /// <summary>
        /// Only Key is unique, so the same store and tender type may appear in more than one row.
        /// </summary>
        [PrimaryKey]
        public string Key { get; set; }
        public string StoreId { get; set; }
        public string TenderTypeId { get; set; }
        public string CurrencyCode { get; set; }
    }
}
