using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;
using Newtonsoft.Json;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class SaleLine : BaseLine
    {
        public Item Item { get; set; }
        public decimal Quantity { get; set; }
        public bool IsReturnLine { get; set; }
        public int OriginalTransactionLineNo { get; set; }
        public int SeatId { get; set; }
        public string MenuTypeId { get; set; }
        public string MenuTypeCode { get; set; }

        [JsonIgnore]
        public PriceCalculator PriceCalculator { get; set; }

        public Money UnitPrice { get; set; }
        public Money UnitPriceWithTax { get; set; }
        // The staff set the unit price (PriceOverride): the service calculation keeps it
        public bool PriceOverridden { get; set; }
        public Money GrossAmount { get; set; }
        public Money NetAmount { get; set; }
        public Money TaxAmount { get; set; }

        // The manual discount entered on this line
        public Discount LineDiscount { get; set; }
        // This line's share of the transaction's manual (total) discount
        public Discount ManualDiscount { get; set; }
        // Discounts given by the service calculation
        public List<DiscountLine> Discounts { get; set; } = new List<DiscountLine>();

        // Changed locally since the last calculation by the service
        public bool Dirty { get; set; }

        internal decimal Amount
        {
            get { return UnitPriceWithTax.Value * Quantity; }
        }

        // Amount after the line discount and the service discounts, before the total discount
        internal decimal CalculateLineDiscount(Currency currency)
        {
            if (LineDiscount.EntryType == DiscountEntryType.DiscountPercent)
            {
                LineDiscount.Amount = new Money(Math.Round(Amount * LineDiscount.Percentage / 100, 2, MidpointRounding.AwayFromZero), currency);
            }
            return Amount - LineDiscount.Amount.Value - Discounts.Sum(x => x.Amount.Value);
        }

        internal void Calculate(decimal amountAfterLineDiscounts, Discount totalDiscountShare, TaxCalculator taxCalculator, Currency currency)
        {
            var sign = IsReturnLine ? -1 : 1;
            ManualDiscount = totalDiscountShare;
            GrossAmount = new Money(sign * (amountAfterLineDiscounts - totalDiscountShare.Amount.Value), currency);
            TaxAmount = new Money(taxCalculator.GetTax(this, GrossAmount.Value), currency);
            NetAmount = new Money(GrossAmount.Value - TaxAmount.Value, currency);
            UnitPrice = new Money(UnitPriceWithTax.Value - taxCalculator.GetTax(this, UnitPriceWithTax.Value), currency);
        }
    }
}
