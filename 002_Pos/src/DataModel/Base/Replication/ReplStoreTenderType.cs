/*
 * Store-specific tender type setup; RoundOff and RoundOffType have the same types as the unit and
 * method parameters of Money.RoundToUnit.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplStoreTenderType
    {
        public string StoreId { get; set; }
        public string TenderTypeId { get; set; }
        public bool ValidOnMobilePOS { get; set; }
        public decimal RoundOff { get; set; }
        public CurrencyRoundingMethod RoundOffType { get; set; }
        public string ChangeTenderTypeId { get; set; }
    }
}
