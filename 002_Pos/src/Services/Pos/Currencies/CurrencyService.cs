/*
 * Passes currency lookups straight through to an injected ICurrencyRepository. It looks up a
 * currency and its exchange rate by currency code, and lists the store tender-type currencies. The
 * service adds no caching, validation or transformation, so missing or null results come back
 * exactly as the repository returns them.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;

namespace MelriVik.Omni.Domain.Services.Pos.Currencies
{
    public class CurrencyService
    {
        /// <summary>
        /// Set once by the constructor and not checked for null, so a null repository fails only on
        /// the first lookup.
        /// </summary>
        private ICurrencyRepository iCurrencyRepository;

        public CurrencyService(ICurrencyRepository iCurrencyRepository)
        {
            this.iCurrencyRepository = iCurrencyRepository;
        }

        public Currency GetCurrency(string currencyCode)
        {
            return iCurrencyRepository.GetCurrency(currencyCode);
        }

        public CurrencyExchRate GetCurrencyExchRate(string currencyCode)
        {
            return iCurrencyRepository.GetCurrencyExchRate(currencyCode);
        }

        public List<StoreTenderTypeCurrency> GetStoreTenderTypeCurrencies()
        {
            return iCurrencyRepository.GetStoreTenderTypeCurrencies();
        }

    }
}
