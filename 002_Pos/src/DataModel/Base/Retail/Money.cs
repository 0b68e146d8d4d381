/*
 * Holds an amount with its currency, and formats or rounds it. The string constructor makes a
 * Currency that carries only the code, so its Symbol is null and the display falls back to the
 * code.
 */
using System;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Utils;

namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class Money
    {
        public Money()
        {
        }

        public Money(decimal value, Currency currency)
        {
            Value = value;
            Currency = currency;
        }

        public Money(decimal value, string currencyCode)
            : this(value, new Currency { Id = currencyCode })
        {
        }

        public decimal Value { get; set; }
        public Currency Currency { get; set; }

        public string RoundForDisplay(bool showCurrencySymbol = true, DecimalUtils.DecimalFormat decimalFormat = DecimalUtils.DecimalFormat.DecimalPoint)
        {
            // Rounds to two places away from zero before formatting, e.g. 2.345 shows as 2.35, or
            // 2,35 with DecimalComma; F2 adds no group separators.
            var text = Math.Round(Value, 2, MidpointRounding.AwayFromZero).ToString("F2", DecimalUtils.GetCultureInfo(decimalFormat));
            if (!showCurrencySymbol || Currency == null)
            {
                return text;
            }
            // Appends the symbol after a space, or the currency Id when the symbol is null or
            // empty, e.g. 10.00 EUR.
            return text + " " + (string.IsNullOrEmpty(Currency.Symbol) ? Currency.Id : Currency.Symbol);
        }

        // Rounds the value to a multiple of unit (e.g. the cash tender's smallest coin)
        public decimal RoundToUnit(decimal unit, CurrencyRoundingMethod roundingMethod)
        {
            if (unit == 0)
            {
                return Value;
            }
            // Example: 10.23 with unit 0.05 is 204.6 units, so rounding to nearest and rounding up
            // both give 10.25 and rounding down gives 10.20; a zero unit returns the value
            // unchanged.
            var units = Value / unit;
            switch (roundingMethod)
            {
                case CurrencyRoundingMethod.RoundUp:
                    return Math.Ceiling(units) * unit;
                case CurrencyRoundingMethod.RoundDown:
                    return Math.Floor(units) * unit;
                default:
                    return Math.Round(units, MidpointRounding.AwayFromZero) * unit;
            }
        }
    }
}
