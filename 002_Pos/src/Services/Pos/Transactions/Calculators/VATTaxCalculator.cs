using System;
using System.Collections.Generic;
using System.Globalization;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;

namespace MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators
{
    // VAT included in the prices. The tax setup maps an item id to its VAT percentage (invariant culture);
    // the entry with an empty key holds the percentage for all other items.
    public class VATTaxCalculator : TaxCalculator
    {
        private readonly ILocalTransactionRepository repository;
        private Dictionary<string, string> taxSetup;

        public VATTaxCalculator(ILocalTransactionRepository repository)
        {
            this.repository = repository;
        }

        public override decimal GetTax(SaleLine saleLine, decimal amountWithTax)
        {
            if (taxSetup == null)
            {
                taxSetup = repository.GetTaxSetup();
            }
            string percentage;
            if (!taxSetup.TryGetValue(saleLine.Item.Id, out percentage) && !taxSetup.TryGetValue(string.Empty, out percentage))
            {
                return 0;
            }
            var rate = decimal.Parse(percentage, CultureInfo.InvariantCulture);
            return Math.Round(amountWithTax * rate / (100 + rate), 2, MidpointRounding.AwayFromZero);
        }
    }
}
