/*
 * Row classes for tender types: TenderType holds each tender's function, and StoreTenderType holds
 * a store's settings for it, found by StoreId and TenderTypeId rather than by Key.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes
{
    [Table("TenderType")]
    public class TenderTypeRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public TenderTypeFunction Function { get; set; }
    }

    // How a store uses a tender type
    [Table("StoreTenderType")]
    public class StoreTenderTypeRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string StoreId { get; set; }
        public string TenderTypeId { get; set; }
        public bool ValidOnMobilePOS { get; set; }
        /// <summary>
        /// RoundOff and RoundOffType are copied unchanged to the TenderType.
        /// </summary>
        public decimal RoundOff { get; set; }
        public CurrencyRoundingMethod RoundOffType { get; set; }
        /// <summary>
        /// Null or empty means no change tender type is loaded.
        /// </summary>
        public string ChangeTenderTypeId { get; set; }
    }
}
