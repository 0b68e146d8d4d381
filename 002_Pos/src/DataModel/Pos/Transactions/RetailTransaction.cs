/*
 * Holds a retail sale's lines, income/expense lines, manual discounts and totals, and recomputes
 * them after each change. Most public edits change state and then call Calculate(true), directly
 * or through ChangeLine, which marks the sale as needing the service's calculation again.
 * Calculate spreads the whole-sale manual discount over non-return lines in proportion to their
 * weights and lets each line work out its gross and tax. It then derives the totals. Terminal with
 * its store currency and both calculators must be set first, which the three-argument constructor
 * does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using Newtonsoft.Json;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class RetailTransaction : PayableTransaction
    {
        public RetailTransaction()
        {
        }

        /// <summary>
        /// Creates a new GUID id and calculates once with false, so a new empty sale starts with
        /// zero totals and is not marked dirty.
        /// </summary>
        public RetailTransaction(Terminal terminal, PriceCalculator priceCalculator, TaxCalculator taxCalculator)
        {
            Id = Guid.NewGuid().ToString();
            Terminal = terminal;
            PriceCalculator = priceCalculator;
            TaxCalculator = taxCalculator;
            Calculate(false);
        }

        public string ReceiptNumber { get; set; }
        public string TransactionNumber { get; set; }
        public DateTime EndDateTime { get; set; }
        public MemberContact LoyaltyContact { get; set; }
        public string RefundedReceiptNo { get; set; }
        public string RefundedFromStoreNo { get; set; }
        public string RefundedFromTerminalNo { get; set; }
        public string RefundedFromTransNo { get; set; }

        public List<SaleLine> SaleLines { get; set; } = new List<SaleLine>();
        public List<IncomeExpenseLine> IncomeExpenseLines { get; set; } = new List<IncomeExpenseLine>();

        // Amounts include tax and are after discounts
        public Money GrossAmount { get; set; } = new Money();
        public Money NetAmount { get; set; } = new Money();
        public Money TaxAmount { get; set; } = new Money();
        public Money IncomeExpenseAmount { get; set; } = new Money();
        public Money TotalDiscount { get; set; } = new Money();
        // The manual discount on the whole transaction, spread over the sale lines
        public Discount ManualDiscount { get; set; } = new Discount { EntryType = DiscountEntryType.Amount, Amount = new Money() };

        /// <summary>
        /// Left out of JSON, so a deserialized transaction has no calculators until they are set
        /// again; AddLine calls PriceCalculator, and Calculate hands TaxCalculator to the lines.
        /// </summary>
        [JsonIgnore]
        public PriceCalculator PriceCalculator { get; set; }
        [JsonIgnore]
        public TaxCalculator TaxCalculator { get; set; }

        public bool CouldHaveLostPaymentData { get; set; }
        // The next sale line added is a return line
        public bool ReturnNextSaleLine { get; set; }

        public int NumberOfSaleLines
        {
            get { return SaleLines.Count; }
        }

        public void AddSaleLine(RetailItem item, decimal quantity, int originalTransactionLineNo)
        {
            AddLine(item, quantity).OriginalTransactionLineNo = originalTransactionLineNo;
            Calculate(true);
        }

        /// <summary>
        /// Builds, prices and appends a line without recalculating, so callers must call Calculate
        /// afterwards. Line numbers are the highest so far plus 1: after 1, 2 and 5 comes 6, and
        /// DefaultIfEmpty makes the first one 1.
        /// </summary>
        protected SaleLine AddLine(Item item, decimal quantity)
        {
            var currency = Terminal.Store.Currency;
            var line = new SaleLine
            {
                LineNumber = SaleLines.Select(x => x.LineNumber).DefaultIfEmpty().Max() + 1,
                Item = item,
                Quantity = quantity,
                IsReturnLine = ReturnNextSaleLine,
                PriceCalculator = PriceCalculator,
                LineDiscount = new Discount { EntryType = DiscountEntryType.DiscountAmount, Amount = new Money(0, currency) },
                Dirty = true
            };
            // The line is priced after it is built so the calculator can read its item, quantity
            // and return flag.
            line.UnitPriceWithTax = new Money(PriceCalculator.GetUnitPrice(Terminal.Store.Id, line), currency);
            ReturnNextSaleLine = false;
            SaleLines.Add(line);
            return line;
        }

        /// <summary>
        /// The amount is taken in store currency and later counts in GrossAmount but not in
        /// TaxAmount; numbering follows the sale-line rule.
        /// </summary>
        public void AddIncomeExpenseLine(string accountNumber, decimal amount, string tenderLineReference)
        {
            IncomeExpenseLines.Add(new IncomeExpenseLine
            {
                LineNumber = IncomeExpenseLines.Select(x => x.LineNumber).DefaultIfEmpty().Max() + 1,
                AccountNumber = accountNumber,
                Amount = new Money(amount, Terminal.Store.Currency),
                TenderLineReference = tenderLineReference
            });
            Calculate(true);
        }

        public SaleLine GetSaleLine(int lineNumber)
        {
            return SaleLines.Find(x => x.LineNumber == lineNumber);
        }

        // Voids the line, or reinstates it when it is voided
        public void VoidLine(int lineNumber)
        {
            var line = GetSaleLine(lineNumber);
            line.Voided = !line.Voided;
            ChangeLine(line);
        }

        public void IncrementQty(int lineNumber)
        {
            var line = GetSaleLine(lineNumber);
            line.Quantity++;
            ChangeLine(line);
        }

        public void DecrementQty(int lineNumber)
        {
            var line = GetSaleLine(lineNumber);
            // Only quantities above 1 drop by one: 3 becomes 2, 1 stays as it is with no
            // recalculation, and 1.5 becomes 0.5.
            if (line.Quantity > 1)
            {
                line.Quantity--;
                ChangeLine(line);
            }
        }

        public void SetQty(int lineNumber, decimal quantity)
        {
            var line = GetSaleLine(lineNumber);
            line.Quantity = quantity;
            ChangeLine(line);
        }

        // The new unit price includes tax
        public void PriceOverride(int lineNumber, decimal price)
        {
            var line = GetSaleLine(lineNumber);
            line.UnitPriceWithTax = new Money(price, Terminal.Store.Currency);
            // Marks that the unit price came from this override, not from PriceCalculator.
            line.PriceOverridden = true;
            ChangeLine(line);
        }

        public void SetManualDiscountPercentage(int lineNumber, decimal percentage)
        {
            // Only values above 100 are refused; the amount starts at 0 and is left to the line's
            // discount calculation.
            if (percentage > 100)
            {
                throw new LineDiscountPercentageTooHighException();
            }
            var line = GetSaleLine(lineNumber);
            line.LineDiscount = new Discount { EntryType = DiscountEntryType.DiscountPercent, Percentage = percentage, Amount = new Money(0, Terminal.Store.Currency) };
            ChangeLine(line);
        }

        public void SetManualDiscountAmount(int lineNumber, decimal amount)
        {
            var line = GetSaleLine(lineNumber);
            // The limit is the line's current Amount, before this discount replaces the old one;
            // an equal amount is allowed.
            if (amount > line.Amount)
            {
                throw new LineDiscountHigherThanSaleLineAmountException();
            }
            line.LineDiscount = new Discount { EntryType = DiscountEntryType.DiscountAmount, Amount = new Money(amount, Terminal.Store.Currency) };
            ChangeLine(line);
        }

        public void SetManualDiscountPercentage(decimal percentage, bool calculate)
        {
            if (percentage > 100)
            {
                throw new TotalDiscountPercentageTooHighException();
            }
            // GrossAmount already has the manual discount taken off, so adding it back gives the
            // gross before it: a gross of 90 after a 10 discount checks 100.
            if (GrossAmount.Value + ManualDiscount.Amount.Value == 0)
            {
                throw new TotalDiscountZeroGrossAmountException();
            }
            // Calculate fills the amount from the percentage; with calculate false, the old totals
            // stay until the next Calculate.
            ManualDiscount = new Discount { EntryType = DiscountEntryType.Percent, Percentage = percentage, Amount = new Money(0, Terminal.Store.Currency) };
            if (calculate)
            {
                Calculate(true);
            }
        }

        public void SetManualDiscountAmount(decimal amount, bool calculate)
        {
            // Adding back the current manual discount gives the most allowed: a balance of 40 with
            // a 10 discount in place allows up to 50.
            if (amount > BalanceAmount.Value + ManualDiscount.Amount.Value)
            {
                throw new TotalDiscountHigherThanTransactionBalanceException();
            }
            // Calculate later caps this amount at the total of the non-return lines.
            ManualDiscount = new Discount { EntryType = DiscountEntryType.Amount, Amount = new Money(amount, Terminal.Store.Currency) };
            if (calculate)
            {
                Calculate(true);
            }
        }

        public void ClearCustomer()
        {
            Customer = null;
            Calculate(true);
        }

        public void AddLoyaltyContact(MemberContact contact, bool calculate)
        {
            LoyaltyContact = contact;
            if (calculate)
            {
                Calculate(true);
            }
        }

        public void RemoveLoyaltyContact()
        {
            LoyaltyContact = null;
            Calculate(true);
        }

        // Voids all lines; a transaction that has been paid (in part) cannot be voided
        public void VoidTransaction()
        {
            // Voided tender lines and Void payment records don't block voiding; these are the same
            // lines GetPaymentTotal leaves out.
            if (TenderLines.Any(x => !x.Voided && x.Payment.TransactionType != PaymentTransactionType.Void))
            {
                throw new VoidingDueToTenderlinesExceptions();
            }
            foreach (var line in SaleLines)
            {
                // Sets rather than toggles, so voided lines stay voided.
                line.Voided = true;
                line.Dirty = true;
            }
            IncomeExpenseLines.ForEach(x => x.Void());
            Calculate(true);
        }

        public void CanTransactionBeSuspendedRemotely()
        {
            // Voided lines count, so only a sale with no lines at all throws; otherwise the method
            // returns.
            if (SaleLines.Count == 0)
            {
                throw new SuspendWithNoSaleLinesException();
            }
        }

        // Recomputes line amounts, tax, discounts and totals; isDirty tells whether the service must calculate it again
        public override void Calculate(bool isDirty)
        {
            var currency = Terminal.Store.Currency;
            var lines = SaleLines.Where(x => !x.Voided).ToList();
            var amounts = lines.Select(x => x.CalculateLineDiscount(currency)).ToList();
            // Return lines weigh 0, so they take no share and don't raise the base of a percentage
            // discount.
            var discountBase = lines.Select((x, i) => x.IsReturnLine ? 0 : amounts[i]).Sum();
            if (ManualDiscount.EntryType == DiscountEntryType.Percent)
            {
                // Example: a base of 33.33 at 10% gives 3.333, rounded away from zero to 3.33.
                ManualDiscount.Amount = new Money(Math.Round(discountBase * ManualDiscount.Percentage / 100, 2, MidpointRounding.AwayFromZero), currency);
            }
            // The spread discount can't exceed the base: 50 on a base of 30 spreads only 30.
            var discountLeft = Math.Min(ManualDiscount.Amount.Value, discountBase);
            var baseLeft = discountBase;
            // Each share is the remaining discount times the line's part of the remaining base, so
            // rounding leftovers fall on later lines. For example, 10.00 over 30, 30, 30 gives
            // 3.33, then 6.67*30/60 = 3.335, rounded to 3.34, then 3.33, for a total of 10.00.
            for (var i = 0; i < lines.Count; i++)
            {
                var share = 0m;
                // The baseLeft check avoids dividing by zero when the remaining non-return amounts
                // sum to 0.
                if (!lines[i].IsReturnLine && baseLeft != 0)
                {
                    share = Math.Round(discountLeft * amounts[i] / baseLeft, 2, MidpointRounding.AwayFromZero);
                    discountLeft -= share;
                    baseLeft -= amounts[i];
                }
                // Every line, return lines too, gets the manual discount's type and percentage;
                // lines without a share get an amount of 0.
                var shareDiscount = new Discount { EntryType = ManualDiscount.EntryType, Percentage = ManualDiscount.Percentage, Amount = new Money(share, currency) };
                lines[i].Calculate(amounts[i], shareDiscount, TaxCalculator, currency);
            }

            // Income/expense goes into GrossAmount but not TaxAmount, so NetAmount carries it
            // whole: lines with gross 110 and tax 10, plus 20, give gross 130, tax 10 and net 120.
            var incomeExpense = IncomeExpenseLines.Where(x => !x.Voided).Sum(x => x.Amount.Value);
            IncomeExpenseAmount = new Money(incomeExpense, currency);
            GrossAmount = new Money(lines.Sum(x => x.GrossAmount.Value) + incomeExpense, currency);
            TaxAmount = new Money(lines.Sum(x => x.TaxAmount.Value), currency);
            NetAmount = new Money(GrossAmount.Value - TaxAmount.Value, currency);
            // Each line adds its amount, negated for return lines, minus its gross: an amount of
            // 50 with a gross of 45 adds 5.
            TotalDiscount = new Money(lines.Sum(x => (x.IsReturnLine ? -x.Amount : x.Amount) - x.GrossAmount.Value), currency);
            // Payment and balance come last because the balance needs the new gross: a gross of
            // 130 with 100 paid leaves 30.
            PaymentAmount = new Money(GetPaymentTotal(), currency);
            BalanceAmount = new Money(GrossAmount.Value - PaymentAmount.Value, currency);
            IsDirty = isDirty;
        }

        /// <summary>
        /// Shared ending of the single-line edits: the line is marked as changed, then the whole
        /// sale recalculates as dirty.
        /// </summary>
        private void ChangeLine(SaleLine line)
        {
            line.Dirty = true;
            Calculate(true);
        }
    }
}
