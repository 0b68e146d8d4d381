using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public abstract class PayableTransaction
    {
        public string Id { get; set; }
        public Terminal Terminal { get; set; }
        public Customer Customer { get; set; }
        public List<PaymentLine> TenderLines { get; set; } = new List<PaymentLine>();
        public Money PaymentAmount { get; set; } = new Money();
        // Amount still to be paid; negative when over-tendered (or when refunding)
        public Money BalanceAmount { get; set; } = new Money();
        // Changed locally since the last calculation by the service
        public bool IsDirty { get; set; }

        public abstract void Calculate(bool isDirty);

        public void AddCustomer(Customer customer, bool calculate = true)
        {
            Customer = customer;
            if (calculate)
            {
                Calculate(true);
            }
        }

        public void AddTenderLine(Payment payment)
        {
            TenderLines.Add(new PaymentLine { LineNumber = TenderLines.Select(x => x.LineNumber).DefaultIfEmpty().Max() + 1, Payment = payment });
            Calculate(IsDirty);
        }

        // The payment amount is in a foreign currency; it counts by its exchange rate
        public void AddCurrencyTenderLine(Payment payment)
        {
            AddTenderLine(payment);
        }

        // The payment amount is in loyalty points; it counts by the points' exchange rate
        public void AddPointTenderLine(Payment payment)
        {
            AddTenderLine(payment);
        }

        public void VoidTenderLine(int lineNumber)
        {
            TenderLines.First(x => x.LineNumber == lineNumber).Voided = true;
            Calculate(IsDirty);
        }

        // The change to hand back for an over-tendered balance, in the change tender of the last payment
        public Payment GetChangeBackPayment()
        {
            var tenderType = TenderLines.LastOrDefault(x => !x.Voided)?.Payment.TenderType;
            return new Payment
            {
                Amount = new Money(BalanceAmount.Value, Terminal.Store.Currency),
                TenderType = tenderType?.ChangeTenderType ?? tenderType,
                DateTime = DateTime.UtcNow,
                StoreId = Terminal.Store.Id,
                TerminalId = Terminal.Id,
                StaffId = Terminal.Staff?.Id
            };
        }

        // A payment may exceed the balance only when its tender type gives change
        public void CheckIfPaymentCanBeAdded(Payment payment)
        {
            var amount = GetAmountInStoreCurrency(payment);
            var overTender = BalanceAmount.Value >= 0 ? amount > BalanceAmount.Value : amount < BalanceAmount.Value;
            if (overTender && payment.TenderType?.ChangeTenderType == null)
            {
                throw new InvalidOperationException("The payment is higher than the balance and its tender type gives no change");
            }
        }

        public TransactionStatus GetStatus(bool refundMode)
        {
            if (BalanceAmount.Value == 0)
            {
                return TransactionStatus.Closed;
            }
            if (refundMode ? BalanceAmount.Value > 0 : BalanceAmount.Value < 0)
            {
                return TransactionStatus.CashBack;
            }
            return TransactionStatus.PaymentPending;
        }

        protected decimal GetAmountInStoreCurrency(Payment payment)
        {
            if (payment.CurrencyExchRate == null || payment.Amount.Currency == null || payment.Amount.Currency.Id == Terminal.Store.Currency.Id)
            {
                return payment.Amount.Value;
            }
            return Math.Round(payment.Amount.Value * payment.CurrencyExchRate.CurrencyFactor, 2, MidpointRounding.AwayFromZero);
        }

        // Voided lines and the records of voided card payments do not count
        protected decimal GetPaymentTotal()
        {
            return TenderLines.Where(x => !x.Voided && x.Payment.TransactionType != PaymentTransactionType.Void).Sum(x => GetAmountInStoreCurrency(x.Payment));
        }
    }
}
