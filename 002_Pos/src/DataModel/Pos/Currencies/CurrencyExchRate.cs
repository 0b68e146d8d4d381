/*
 * Exchange rate data: a currency code with its currency factor.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Currencies
{
    public class CurrencyExchRate
    {
        public string CurrencyCode { get; set; }
        public decimal CurrencyFactor { get; set; }
    }
}
