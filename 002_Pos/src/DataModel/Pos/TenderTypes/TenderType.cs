/*
 * A tender type with its function, whether it is valid on mobile POS, how to round amounts, and
 * the tender type in which change is given.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.DataModel.Pos.TenderTypes
{
    public class TenderType
    {
        public string Id { get; set; }
        public TenderTypeFunction Function { get; set; }
        public bool ValidOnMobilePOS { get; set; }
        public decimal RoundOff { get; set; }
        public CurrencyRoundingMethod RoundOffType { get; set; }
        /// <summary>
        /// GetChangeBackPayment pays change in this type and falls back to the tender type itself
        /// when it is null; CheckIfPaymentCanBeAdded rejects an over-tender when it is null.
        /// </summary>
        public TenderType ChangeTenderType { get; set; }
    }
}
