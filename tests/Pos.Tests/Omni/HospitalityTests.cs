using System;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.Menu;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Hospitality;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Hospitality;
using Xunit;
using RemoteTerminalRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Terminals.TerminalRepository;
using RemoteTransactionRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions.TransactionRepository;

namespace Pos.Tests.Omni
{
    // Dining tables, orders at a table, and sales taken offline, against the service stand-in
    [Collection("LocalDatabase")]
    public class HospitalityTests : IClassFixture<OmniFixture>
    {
        /// <summary>
        /// Built on the local repositories, as the app builds it; every sale and order in this
        /// class goes through it.
        /// </summary>
        private readonly TransactionService service = OmniFixture.NewService();
        private readonly RemoteTransactionRepository remote = new RemoteTransactionRepository();
        /// <summary>
        /// Hospitality service over the hospitality, dining-table and user repositories; table
        /// look-ups and table actions go through it.
        /// </summary>
        private readonly HospitalityService hospitality = new HospitalityService(new HospitalityRepository(), new DiningTableRepository(), new UserRepository());
        /// <summary>
        /// A fresh, empty menu, passed to every hospitality transaction call below.
        /// </summary>
        private readonly MobileMenu menu = new MobileMenu();

        public HospitalityTests(OmniFixture fixture)
        {
            // The service address, database file and settings folder are process-wide, and another
            // class may have changed them, so each test instance sets them back to this fixture
            // first.
            fixture.Use();
        }

        /// <summary>
        /// Fetched again on each access, so each table look-up and action gets the store's current
        /// dine-in type.
        /// </summary>
        private HospType DineIn => hospitality.GetHospType("DINEIN", OmniFixture.StoreId);

        private HospDiningTable Table(string id)
        {
            // Asks the service for the tables each time, so every step sees the table's current
            // status and owner; Single throws if the id is not listed for staff 101.
            return hospitality.GetDiningTables(OmniFixture.StoreId, OmniFixture.TerminalId, "101", DineIn).Single(x => x.Id == id);
        }

        private static void PayInCash(RetailTransaction transaction)
        {
            // Tenders the whole balance with tender type 1 in the store's currency, so the sale is
            // fully paid and can be posted.
            transaction.AddTenderLine(new Payment
            {
                Amount = new Money(transaction.BalanceAmount.Value, transaction.Terminal.Store.Currency),
                TenderType = new TenderTypeRepository().GetTenderById("1", OmniFixture.StoreId),
                StoreId = OmniFixture.StoreId,
                TerminalId = OmniFixture.TerminalId,
                StaffId = "101"
            });
        }

        [Fact]
        public void TablesAreSeatedBilledAndFreed()
        {
            var terminal = OmniFixture.LoggedInTerminal();
            // The takeaway type has no dining tables.
            Assert.Empty(hospitality.GetDiningTables(OmniFixture.StoreId, OmniFixture.TerminalId, "101", hospitality.GetHospType("TAKEAWAY", OmniFixture.StoreId)));
            var window = Table("3");
            // Table 3 is seeded as seated by staff 102 with 4 covers.
            Assert.Equal(("102", 4, "Seated", "#FFD54F"), (window.Owner.Id, window.NumberOfCovers, window.MainStatus.Description, window.GuiStatus.Color));
            // A free table's owner is UnknownStaff rather than a staff member.
            Assert.IsType<UnknownStaff>(Table("1").Owner);

            // Seating table 1 for 2 moves it to status 2, owned by the logged-in staff 101.
            var seated = hospitality.PerformDiningTableAction(terminal, DineIn, new HospAction { Id = "SEAT" }, Table("1"), 2);
            Assert.Equal(("2", "101", 2), (seated.MainStatusId, seated.Owner.Id, seated.NumberOfCovers));
            Assert.Equal("101", Table("1").Owner.Id);
            // The terminal's view of the table is out of date, or the action does not fit its status
            Assert.Throws<Exception>(() => hospitality.PerformDiningTableAction(terminal, DineIn, new HospAction { Id = "SEAT" }, new HospDiningTable { Id = "1", MainStatusId = "1" }, 2));
            Assert.Throws<Exception>(() => hospitality.PerformDiningTableAction(terminal, DineIn, new HospAction { Id = "SEAT" }, Table("1"), 2));

            // The table is billed first and then paid; paying with a receipt number frees it.
            hospitality.PerformDiningTableAction(terminal, DineIn, new HospAction { Id = "BILL" }, Table("1"), 0);
            var freed = hospitality.PerformDiningTableActionAsync(terminal, DineIn, new HospAction { Id = "PAY" }, Table("1"), 0, "P0032000009").Result;
            // Freed means back to status 1 with no owner and no covers.
            Assert.Equal(("1", "", 0), (freed.MainStatusId, freed.Owner.Id, freed.NumberOfCovers));
        }

        [Fact]
        public void AnOrderIsSavedSplitByTheSeatPaidAndSuspended()
        {
            var terminal = OmniFixture.LoggedInTerminal();
            var table = Table("2");
            // An empty order id makes a new order for the table, taking the table's id, the
            // hospitality type and the table's seating capacity of 4.
            var order = service.GetHospTransactionNewOrRemotely(remote, string.Empty, menu, terminal, table, DineIn).Transaction;
            Assert.Equal(("2", "DINEIN", 4), (order.DiningTableId, order.HospTypeId, order.SeatingCapacity));
            // Coffee beans go on seat 1 and two chocolate bars on seat 2; seats 1 and 2 come back
            // on reload.
            service.AddItemToHospTransaction(order, new HospItem { Id = "40000", Description = "Coffee beans 500 g", UnitOfMeasure = new UnitOfMeasure { Id = "PCS" } }, 1, 1);
            service.AddItemToHospTransaction(order, new HospItem { Id = "40050", Description = "Chocolate bar", UnitOfMeasure = new UnitOfMeasure { Id = "PCS" } }, 2, 2);
            // Priced locally with no discount: 8.90 for the coffee plus 2 × 2.20 for the chocolate
            // makes 13.30.
            Assert.Equal(13.30m, order.GrossAmount.Value);

            // The service gives its 10 % off the chocolate
            var calculated = service.CalculateHospTransactionRemotelyAsync(remote, order, menu).Result.Transaction;
            // 13.30 less 10 % of 4.40 (0.44) gives 12.86.
            Assert.Equal(12.86m, calculated.GrossAmount.Value);
            var saved = service.SaveHospTransactionAsync(remote, calculated, new[] { "1" }.ToList(), true, menu).Result.Transaction;
            // Reloading by the saved id brings back the seat of each line and a HospItem for each
            // item.
            var again = service.GetHospTransactionNewOrRemotely(remote, saved.Id, menu, terminal, table, DineIn).Transaction;
            Assert.Equal(new[] { 1, 2 }, again.SaleLines.Select(x => x.SeatId));
            Assert.IsType<HospItem>(again.SaleLines[0].Item);

            // Splitting off seat 2 gives a transaction with only that seat's lines: 4.40 less 0.44
            // is 3.96.
            var seat2 = service.SplitPayHospTransaction(remote, menu, again, again.Id, 2).Transaction;
            Assert.Equal(3.96m, seat2.GrossAmount.Value);
            PayInCash(seat2);
            Assert.NotEmpty(service.PostHospTransactionRemotely(remote, seat2, menu).Transaction.ReceiptNumber);

            // After seat 2 is paid, reloading the order leaves only the coffee at 8.90.
            var rest = service.GetHospTransactionNewOrRemotely(remote, saved.Id, menu, terminal, table, DineIn).Transaction;
            Assert.Equal(8.90m, rest.GrossAmount.Value);
            service.SuspendHospTransactionRemotely(remote, rest, "Table 2");
            Assert.Contains(service.GetAllSuspendedTransactions(remote, OmniFixture.StoreId), x => x.Id == rest.Id && x.Description == "Table 2");
            // An order id the service does not know throws rather than making a new order.
            Assert.ThrowsAny<Exception>(() => service.GetHospTransactionNewOrRemotely(remote, "NO-SUCH-ORDER", menu, terminal, table, DineIn));
        }

        // Taken offline, priced locally (no service discount): posted as calculated, with the next receipt number
        [Fact]
        public void OffLineSalesArePostedAsCalculated()
        {
            var terminals = new RemoteTerminalRepository();
            // Builds a sale of two chocolate bars priced locally (2 × 2.20 = 4.40) and pays it in
            // full, without asking the service to calculate it.
            RetailTransaction OffLineSale()
            {
                var sale = service.CreateRetailTransaction(OmniFixture.LoggedInTerminal());
                service.AddItemToRetailTransaction(sale, new ItemRepository().GetRetailItemById("40050"), 2);
                PayInCash(sale);
                return sale;
            }

            // One offline sale is posted first, so the terminal has a last receipt number to
            // compare with.
            service.PostOffLineRetailTransactionRemotely(remote, OffLineSale());
            var last = terminals.GetLastReceiptID(OmniFixture.TerminalId);
            var sale2 = OffLineSale();
            var posted = service.PostPreCalcRetailTransactionRemotelyAsync(remote, terminals, sale2).Result;
            // Posting a pre-calculated sale keeps its id and returns the transaction number under
            // which the service stored it.
            Assert.Equal((sale2.Id, service.GetTransactionByReceiptNumber(remote, sale2.ReceiptNumber).TransactionNumber), (posted.NewId, posted.NewTransactionNumber));
            // The part after the first five characters is a running number, so the new receipt
            // follows the last one by exactly 1.
            Assert.Equal(long.Parse(last.Substring(5)) + 1, long.Parse(sale2.ReceiptNumber.Substring(5)));
            Assert.Equal(sale2.ReceiptNumber, terminals.GetLastReceiptID(OmniFixture.TerminalId));
            // Stored as calculated: 4.40, without the service's 10 % off the chocolate.
            Assert.Equal(4.40m, service.GetTransactionByReceiptNumber(remote, sale2.ReceiptNumber).SaleLines.Single().Amount.Value);
            // Posting the same sale a second time is refused.
            Assert.Throws<Exception>(() => service.PostOffLineRetailTransactionRemotely(remote, sale2));
        }
    }
}
