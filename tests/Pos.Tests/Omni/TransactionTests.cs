using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using OmniServer;
using Xunit;
using RemoteTerminalRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Terminals.TerminalRepository;
using RemoteTransactionRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions.TransactionRepository;

namespace Pos.Tests.Omni
{
    // Sales through the transaction service and the service client, against the service stand-in
    [Collection("LocalDatabase")]
    public class RemoteTransactionTests : IClassFixture<OmniFixture>
    {
        private readonly Server server;
        private readonly TransactionService service = OmniFixture.NewService();
        private readonly RemoteTransactionRepository remote = new RemoteTransactionRepository();
        private readonly RemoteTerminalRepository terminals = new RemoteTerminalRepository();

        public RemoteTransactionTests(OmniFixture fixture)
        {
            // Sets the process-wide service address, database and settings back to this fixture,
            // which another class may have changed.
            fixture.Use();
            server = fixture.Server;
        }

        // Two chocolate bars (2.20 each, 10 % off at the service), calculated by the service
        private RetailTransaction CalculatedSale()
        {
            var transaction = service.CreateRetailTransaction(OmniFixture.LoggedInTerminal());
            service.AddItemToRetailTransaction(transaction, new ItemRepository().GetRetailItemById("40050"), 2);
            return service.CalculateRetailTransactionRemotely(remote, transaction).Transaction;
        }

        private RetailTransaction PostedSale()
        {
            var transaction = CalculatedSale();
            // Tenders exactly the balance with tender type 1, so the sale is fully paid when
            // posted.
            transaction.AddTenderLine(new Payment
            {
                Amount = new Money(transaction.BalanceAmount.Value, transaction.Terminal.Store.Currency),
                TenderType = new TenderTypeRepository().GetTenderById("1", OmniFixture.StoreId),
                StoreId = OmniFixture.StoreId,
                TerminalId = OmniFixture.TerminalId,
                StaffId = "101"
            });
            // Posting through the terminal client assigns the sale's receipt and transaction
            // numbers.
            return service.PostRetailTransactionRemotely(remote, terminals, transaction).Transaction;
        }

        [Fact]
        public void CalculationGivesDiscountsTaxAndBalance()
        {
            var transaction = CalculatedSale();
            // The discount is 10 % of 2 × 2.20 = 4.40, which is 0.44.
            Assert.Equal(0.44m, transaction.SaleLines.Single().Discounts.Single().Amount.Value);
            Assert.Equal(3.96m, transaction.GrossAmount.Value);
            Assert.Equal(0.49m, transaction.TaxAmount.Value);
            // Nothing is tendered yet, so the balance equals the gross amount, 3.96.
            Assert.Equal(3.96m, transaction.BalanceAmount.Value);
        }

        [Fact]
        public void PostingGivesTheNextReceiptNumber()
        {
            var first = PostedSale();
            var second = PostedSale();
            Assert.Equal(second.ReceiptNumber, terminals.GetLastReceiptID(OmniFixture.TerminalId));
            // The part after the first five characters is a running number, so the second receipt
            // is the first plus 1.
            Assert.Equal(long.Parse(first.ReceiptNumber.Substring(5)) + 1, long.Parse(second.ReceiptNumber.Substring(5)));
            Assert.NotEqual(first.TransactionNumber, second.TransactionNumber);
            // A calculated sale with no tender is refused when posted.
            Assert.Throws<Exception>(() => service.PostRetailTransactionRemotely(remote, terminals, CalculatedSale()));
        }

        [Fact]
        public void RefundsArePricedAsPaidAndLimitedToTheSale()
        {
            var sale = PostedSale();
            var refund = service.CreateRetailTransaction(OmniFixture.LoggedInTerminal());
            refund.RefundedReceiptNo = sale.ReceiptNumber;
            refund.ReturnNextSaleLine = true;
            service.AddItemToRetailTransaction(refund, new ItemRepository().GetRetailItemById("40050"), 1);
            // One of the two bars bought for 3.96 in total is refunded at what was paid, 1.98, as
            // a negative amount.
            Assert.Equal(-1.98m, service.CalculateRefundTransactionAsync(remote, refund).Result.GrossAmount.Value);

            refund.SetQty(refund.SaleLines[0].LineNumber, 3);
            // Three exceeds the two sold; the fault is raised inside the task, so .Result wraps it
            // in an AggregateException and ThrowsAny is needed.
            Assert.ThrowsAny<Exception>(() => service.CalculateRefundTransactionAsync(remote, refund).Result);
        }

        [Fact]
        public void SuspendedSalesAreListedAndResumedOnce()
        {
            var transaction = CalculatedSale();
            service.SuspendRetailTransactionRemotely(remote, terminals, transaction, "Blue jacket");
            var suspended = service.GetAllSuspendedTransactions(remote, OmniFixture.StoreId).Single(x => x.Description == "Blue jacket");

            var resumed = service.GetSuspendedRetailTransaction(remote, suspended.Id, OmniFixture.LoggedInTerminal());
            Assert.Equal(3.96m, resumed.GrossAmount.Value);
            // The resumed sale keeps the receipt number it had when suspended.
            Assert.Equal(transaction.ReceiptNumber, resumed.ReceiptNumber);
            // Resuming removes the sale from the suspended list, so a second resume fails.
            Assert.Throws<SuspendedTransactionNotFoundException>(() => service.GetSuspendedRetailTransaction(remote, suspended.Id, OmniFixture.LoggedInTerminal()));
        }

        [Fact]
        public void ReceiptsArePrintedEmailedAndSettled()
        {
            var sale = PostedSale();
            // Printing answers with the name of the printer used.
            Assert.Equal("Counter printer 1", service.PrintReceipt(remote, OmniFixture.StoreId, OmniFixture.TerminalId, sale.TransactionNumber, true, true));
            Assert.Contains(service.PrintBuffer(remote, OmniFixture.StoreId, OmniFixture.TerminalId, sale.TransactionNumber), x => x.Contains("Chocolate bar"));
            Assert.Equal("Counter printer 1", service.PrintTenderReceipt(remote, sale.TenderLines[0], false, true, false));

            Assert.True(service.EmailReceipt(remote, sale, "anna@example.com"));
            Assert.Contains(server.Outbox, x => x.StartsWith("To: anna@example.com") && x.Contains(sale.ReceiptNumber));
            Assert.True(service.SendSlip(remote, sale, new List<SlipPayment> { new SlipPayment { Amount = 3.96m, EFTAuthCode = "A1" } }));
            service.PrintSettlement(remote, OmniFixture.StoreId, OmniFixture.TerminalId, "101", new Dictionary<string, string> { { "Cash counted", "3.96" } });
            // An unknown terminal gets an exception instead of a settlement.
            Assert.Throws<Exception>(() => service.PrintSettlement(remote, OmniFixture.StoreId, "P9999", "101", new Dictionary<string, string>()));
        }

        [Fact]
        public void TheJournalHoldsPostedSales()
        {
            var sale = PostedSale();
            // Filtering by the receipt number leaves exactly one journal entry.
            var entry = service.GetLatestTransactions(remote, OmniFixture.StoreId, OmniFixture.TerminalId, 5, true, false, sale.ReceiptNumber).Single();
            Assert.Equal((sale.ReceiptNumber, 3.96m), (entry.ReceiptNumber, entry.Amount));
            var journaled = service.GetJournalTransaction(remote, entry.StoreId, entry.TerminalId, entry.TransactionNumber);
            Assert.Equal((sale.TransactionNumber, 3.96m, "Chocolate bar"), (journaled.TransactionNumber, journaled.GrossAmount.Value, journaled.SaleLines.Single().Item.Description));
            Assert.NotNull(service.GetTransactionByReceiptNumber(remote, sale.ReceiptNumber));
            // The search text is in lower case, and it still finds the sale with "Chocolate bar"
            // in it.
            Assert.NotEmpty(service.TransactionSearch(remote, "", "", "chocolate"));
            // An unknown receipt number throws instead of returning null.
            Assert.Throws<Exception>(() => service.GetTransactionByReceiptNumber(remote, "NO-SUCH-RECEIPT"));
        }
    }
}
