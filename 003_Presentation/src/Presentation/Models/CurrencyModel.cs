/*
 * Passes currency lookups straight through to a CurrencyService over a CurrencyRepository. It
 * shows no progress dialog and catches nothing, so exceptions from the service reach the caller.
 * The model is built with no refresh indicator and with error dialogs enabled.
 */
using System.Collections.Generic;
using Android.Content;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Currencies;

namespace Presentation.Models
{
    public class CurrencyModel : BaseModel
    {
        private readonly CurrencyService currencyService = new CurrencyService(new CurrencyRepository());

        public CurrencyModel(Context context) : base(context, null, true)
        {
        }

        public Currency GetCurrency(string currencyCode)
        {
            return currencyService.GetCurrency(currencyCode);
        }

        public CurrencyExchRate GetCurrencyExchRate(string currencyCode)
        {
            return currencyService.GetCurrencyExchRate(currencyCode);
        }

        public List<StoreTenderTypeCurrency> GetStoreTenderTypeCurrencies()
        {
            return currencyService.GetStoreTenderTypeCurrencies();
        }
    }
}
