/*
 * Defines the currency data source that CurrencyService forwards to: currency and exchange-rate
 * lookups by code, plus store tender-type currencies.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;

namespace MelriVik.Omni.Domain.Services.Pos.Currencies
{
    public interface ICurrencyRepository
    {
        Currency GetCurrency(string currencyCode);

        CurrencyExchRate GetCurrencyExchRate(string currencyCode);

        List<StoreTenderTypeCurrency> GetStoreTenderTypeCurrencies();
    }
}
