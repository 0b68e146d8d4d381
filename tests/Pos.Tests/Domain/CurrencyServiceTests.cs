/*
 * Pays a 50 EUR sale first in a foreign currency and then in loyalty points. Each payment is
 * expected to count in the store currency at its exchange factor and to carry the tender type
 * mapped to its currency. One in-memory repository serves both the currency and tender type
 * services, so the factors and tender ids set at the start feed both.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators;
using Xunit;

namespace Pos.Tests.Domain
{
    public class CurrencyServiceTests
    {
        [Fact]
        public void ForeignCurrencyAndPointsArePaidAtTheirExchangeRate()
        {
            var repository = new CurrencyTenderRepository();
            repository.Factors["USD"] = 0.9m;
            repository.Factors["LOY"] = 0.01m;
            repository.TenderIdsByCurrency["USD"] = "7";
            repository.TenderIdsByCurrency["LOY"] = "9";
            var currencies = new CurrencyService(repository);
            var tenderTypes = new TenderTypeService(repository);
            var prices = new PriceTableRepository();
            prices.Prices["A"] = 50m;
            var terminal = new Terminal { Id = "P1", Store = new Store { Id = "S1", Currency = new Currency { Id = "EUR" } }, Staff = new Staff { Id = "101" } };
            // The price table also backs the tax calculator, and its tax setup is empty here.
            var transaction = new RetailTransaction(terminal, new DefaultPriceCalculator(prices), new VATTaxCalculator(prices));
            transaction.AddSaleLine(new RetailItem { Id = "A" }, 1, 0);

            transaction.AddCurrencyTenderLine(new Payment
            {
                Amount = new Money(20m, currencies.GetCurrency("USD")),
                TenderType = tenderTypes.GetTenderTypeByCurrencyCode("USD", "S1"),
                CurrencyExchRate = currencies.GetCurrencyExchRate("USD")
            });
            Assert.Equal("7", transaction.TenderLines[0].Payment.TenderType.Id);
            // 20 USD at a factor of 0.9 counts as 18 EUR, leaving 50 - 18 = 32.
            Assert.Equal(32m, transaction.BalanceAmount.Value);

            transaction.AddPointTenderLine(new Payment
            {
                Amount = new Money(1000m, currencies.GetCurrency("LOY")),
                TenderType = tenderTypes.GetTenderTypeByName(TenderTypeName.Points, "S1"),
                CurrencyExchRate = currencies.GetCurrencyExchRate("LOY")
            });
            // Id 9 appears only in the LOY entry of TenderIdsByCurrency, while the repository's
            // other tender methods return "card", "cash" or the id passed in, so this expects the
            // points tender to be found through the LOY mapping.
            Assert.Equal("9", transaction.TenderLines[1].Payment.TenderType.Id);
            // 1000 points at 0.01 count as 10, leaving 32 - 10 = 22.
            Assert.Equal(22m, transaction.BalanceAmount.Value);
        }
    }
}
