/*
 * Drives retail and hospitality transactions through the transaction service and the transaction's
 * own edit methods, checking gross, tax, net, discount, balance and status after each step. One
 * static price table supplies prices and tax to the service, and again to the calculators
 * reattached after a JSON round trip. NewTransaction builds each test's transaction on a fresh
 * terminal. Line numbers passed to the edit methods start at 1, while SaleLines is indexed from 0.
 */
using System;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.Menu;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators;
using Newtonsoft.Json;
using Xunit;

namespace Pos.Tests.Domain
{
    public class TransactionTests
    {
        // Prices include 25 % VAT: item A costs 10.00 (2.00 tax), item B 25.00 (5.00 tax)
        private static readonly PriceTableRepository Repository = new PriceTableRepository
        {
            Prices = { { "A", 10m }, { "B", 25m } },
            TaxSetup = { { string.Empty, "25" } }
        };
        /// <summary>
        /// The change tender is a separate object with the same id; GetChangeBackPayment is later
        /// expected to return this exact instance.
        /// </summary>
        private static readonly TenderType Cash = new TenderType { Id = "1", ChangeTenderType = new TenderType { Id = "1" } };
        /// <summary>
        /// The price table fills both repository parameters, and the other five dependencies are
        /// passed as null.
        /// </summary>
        private readonly TransactionService service = new TransactionService(Repository, Repository, null, null, null, null, null);

        private RetailTransaction NewTransaction(params string[] itemIds)
        {
            var terminal = new Terminal { Id = "P1", Store = new Store { Id = "S1", Currency = new Currency { Id = "EUR" } }, Staff = new Staff { Id = "101" } };
            var transaction = service.CreateRetailTransaction(terminal);
            foreach (var itemId in itemIds)
            {
                service.AddItemToRetailTransaction(transaction, new RetailItem { Id = itemId }, 1);
            }
            return transaction;
        }

        private static Payment CashPayment(decimal amount)
        {
            return new Payment { Amount = new Money(amount, "EUR"), TenderType = Cash };
        }

        [Fact]
        public void TotalsIncludeTaxAndFollowLineEdits()
        {
            var transaction = NewTransaction("A", "B");
            transaction.IncrementQty(1);

            Assert.Equal(45m, transaction.GrossAmount.Value);
            Assert.Equal(9m, transaction.TaxAmount.Value);
            Assert.Equal(36m, transaction.NetAmount.Value);
            Assert.Equal(45m, transaction.BalanceAmount.Value);
            // Unit price is expected without VAT: 10 / 1.25 = 8.
            Assert.Equal(8m, transaction.GetSaleLine(1).UnitPrice.Value);
            Assert.True(transaction.IsDirty);

            // B repriced to 5 and A set to 3 gives 30 + 5 = 35 gross, and 35 - 35 / 1.25 = 7 tax.
            transaction.PriceOverride(2, 5m);
            transaction.SetQty(1, 3m);
            Assert.Equal(35m, transaction.GrossAmount.Value);
            Assert.Equal(7m, transaction.TaxAmount.Value);
        }

        [Fact]
        public void LineDiscountsAndTheirLimits()
        {
            var transaction = NewTransaction("A", "B");

            // 10 % off B leaves 25 - 2.5 = 22.5; then 4 off A leaves 6, so gross is 28.5 and total
            // discount 4 + 2.5 = 6.5.
            transaction.SetManualDiscountPercentage(2, 10m);
            Assert.Equal(22.5m, transaction.GetSaleLine(2).GrossAmount.Value);
            Assert.Equal(2.5m, transaction.GetSaleLine(2).LineDiscount.Amount.Value);
            transaction.SetManualDiscountAmount(1, 4m);
            Assert.Equal(28.5m, transaction.GrossAmount.Value);
            Assert.Equal(6.5m, transaction.TotalDiscount.Value);

            // Over 100 % is refused, and so is an amount above A's line amount of 10.
            Assert.Throws<LineDiscountPercentageTooHighException>(() => transaction.SetManualDiscountPercentage(1, 101m));
            Assert.Throws<LineDiscountHigherThanSaleLineAmountException>(() => transaction.SetManualDiscountAmount(1, 10.01m));
        }

        [Fact]
        public void TotalDiscountsAreSpreadOverSaleLinesAndLimited()
        {
            var transaction = NewTransaction("A", "B");

            // 20 % off the whole 35 leaves 28 with 28 - 28 / 1.25 = 5.6 tax, and A's share is 20 %
            // of 10 = 2.
            transaction.SetManualDiscountPercentage(20m, true);
            Assert.Equal(28m, transaction.GrossAmount.Value);
            Assert.Equal(5.6m, transaction.TaxAmount.Value);
            Assert.Equal(2m, transaction.GetSaleLine(1).ManualDiscount.Amount.Value);

            // A new total discount replaces the 20 % one: 35 off gives gross 0 and a total
            // discount of 35, not 42.
            transaction.SetManualDiscountAmount(35m, true);
            Assert.Equal(0m, transaction.GrossAmount.Value);
            Assert.Equal(35m, transaction.TotalDiscount.Value);

            // Limits: more than 100 %, more than the 35 balance, or any total discount on a
            // transaction with no gross amount.
            Assert.Throws<TotalDiscountPercentageTooHighException>(() => transaction.SetManualDiscountPercentage(100.5m, true));
            Assert.Throws<TotalDiscountHigherThanTransactionBalanceException>(() => transaction.SetManualDiscountAmount(35.01m, true));
            Assert.Throws<TotalDiscountZeroGrossAmountException>(() => NewTransaction().SetManualDiscountPercentage(10m, true));
        }

        [Fact]
        public void ReturnLineIsNegativeAndRefundedInCash()
        {
            var transaction = NewTransaction();
            transaction.ReturnNextSaleLine = true;
            service.AddItemToRetailTransaction(transaction, new RetailItem { Id = "A" }, 1);
            service.AddItemToRetailTransaction(transaction, new RetailItem { Id = "A" }, 1);
            transaction.VoidLine(2);

            Assert.True(transaction.GetSaleLine(1).IsReturnLine);
            Assert.False(transaction.GetSaleLine(2).IsReturnLine);
            Assert.False(transaction.ReturnNextSaleLine);
            Assert.Equal(-10m, transaction.BalanceAmount.Value);
            Assert.Equal(TransactionStatus.PaymentPending, transaction.GetStatus(true));

            // A cash payment of -10 refunds the return and settles the balance.
            transaction.AddTenderLine(CashPayment(-10m));
            Assert.Equal(TransactionStatus.Closed, transaction.GetStatus(true));
        }

        [Fact]
        public void TenderLinesSettleTheBalanceWithChange()
        {
            var transaction = NewTransaction("B", "B");
            // 10 USD at a factor of 1.5 counts as 15 EUR, so the 50 EUR sale is left at 35.
            var usd = new Payment { Amount = new Money(10m, "USD"), TenderType = Cash, CurrencyExchRate = new CurrencyExchRate { CurrencyFactor = 1.5m } };
            Assert.Throws<InvalidOperationException>(() => transaction.CheckIfPaymentCanBeAdded(new Payment { Amount = new Money(60m, "EUR"), TenderType = new TenderType() }));

            transaction.AddCurrencyTenderLine(usd);
            Assert.Equal(35m, transaction.BalanceAmount.Value);
            Assert.Equal(TransactionStatus.PaymentPending, transaction.GetStatus(false));

            // Cash 40 against 35 overpays by 5, so the status is CashBack and the change is -5 in
            // the cash tender's change type.
            transaction.AddTenderLine(CashPayment(40m));
            Assert.Equal(TransactionStatus.CashBack, transaction.GetStatus(false));
            var change = transaction.GetChangeBackPayment();
            Assert.Equal(-5m, change.Amount.Value);
            Assert.Same(Cash.ChangeTenderType, change.TenderType);

            // Adding the change settles it: 15 + 40 - 5 = 50 paid, status Closed.
            transaction.AddTenderLine(change);
            Assert.Equal(50m, transaction.PaymentAmount.Value);
            Assert.Equal(TransactionStatus.Closed, transaction.GetStatus(false));
            // Suspended is not paid: only the settled balance is ready to post
            Assert.NotEqual(TransactionStatus.Suspended, transaction.GetStatus(false));
        }

        [Fact]
        public void VoidLineTogglesTheLine()
        {
            var transaction = NewTransaction("A", "B");

            // Voiding twice restores the line: with B voided gross is 10, and back in it is 35.
            transaction.VoidLine(2);
            Assert.True(transaction.GetSaleLine(2).Voided);
            Assert.Equal(10m, transaction.GrossAmount.Value);

            transaction.VoidLine(2);
            Assert.False(transaction.GetSaleLine(2).Voided);
            Assert.Equal(35m, transaction.GrossAmount.Value);
        }

        [Fact]
        public void VoidTransactionIsBlockedByTenderLines()
        {
            var transaction = NewTransaction("A");
            transaction.AddTenderLine(CashPayment(5m));

            // The open tender line blocks the void; once it is voided, the void marks the sale
            // lines voided and the transaction is expected Closed.
            Assert.Throws<VoidingDueToTenderlinesExceptions>(() => transaction.VoidTransaction());

            transaction.VoidTenderLine(1);
            transaction.VoidTransaction();
            Assert.True(transaction.GetSaleLine(1).Voided);
            Assert.Equal(TransactionStatus.Closed, transaction.GetStatus(false));
        }

        [Fact]
        public void SuspendNeedsATransactionWithSaleLines()
        {
            Assert.Throws<SuspendNullTransactionException>(() => service.ValidateTransactionCanBeSuspendedRemotely(null));
            Assert.Throws<SuspendWithNoSaleLinesException>(() => service.ValidateTransactionCanBeSuspendedRemotely(NewTransaction()));
        }

        [Fact]
        public void MenuItemReplacingAPlaceholderLeavesTheTransactionToBeCalculated()
        {
            var transaction = service.CreateHospTransaction(NewTransaction().Terminal, new HospDiningTable { Id = "1" }, new HospType { Id = "DINEIN" });
            service.AddItemToHospTransaction(transaction, new UnknownHospItem { Id = "A" }, 1, 1);
            // Calculate runs before the swap, so the IsDirty expected at the end comes from the
            // swap call.
            transaction.Calculate(false);

            var menuItem = new HospItem { Id = "B" };
            // The menu item replaces the placeholder on the same line, and the follow-up call is
            // expected to leave the transaction marked dirty.
            transaction.SaleLines[0].Item = menuItem;
            transaction.CalculateAfterTransactionItemBuiltFromUnknownItem(menuItem);
            Assert.True(transaction.IsDirty);
        }

        [Fact]
        public void TransactionCrossesJsonWithoutCalculators()
        {
            var transaction = NewTransaction("A", "B");
            transaction.SetManualDiscountAmount(5m, true);

            var copy = JsonConvert.DeserializeObject<RetailTransaction>(JsonConvert.SerializeObject(transaction));
            // Both calculators are set on the copy from the same price table before Calculate
            // runs.
            copy.PriceCalculator = new DefaultPriceCalculator(Repository);
            copy.TaxCalculator = new VATTaxCalculator(Repository);
            copy.Calculate(false);

            // 5 off 35 gives 30 gross with 30 - 30 / 1.25 = 6 tax, and once calculated the copy is
            // not dirty.
            Assert.Equal(30m, copy.GrossAmount.Value);
            Assert.Equal(6m, copy.TaxAmount.Value);
            Assert.False(copy.IsDirty);
        }
    }
}
