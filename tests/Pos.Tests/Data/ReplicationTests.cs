/*
 * Reads back, through the local SQLite repositories and domain services, the records the class
 * fixture sets up, and checks items, terminals, staff logins, tenders, currencies and hospitality
 * setup against known values. Each test instance calls Use on the shared fixture before its test
 * body runs. The last test makes its own database file and starts a second server over an edited
 * copy of data.json that has one extra item. It then posts a sale to the offline queue and runs
 * replication again, expecting the new item locally and the queued sale on the server. Tests in
 * the LocalDatabase collection do not run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Infrastructure.Replication;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.SystemSettings;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Hospitality;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Utils;
using Newtonsoft.Json.Linq;
using OmniServer;
using Pos.Tests.Omni;
using Xunit;
using RemoteTerminalRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Terminals.TerminalRepository;
using RemoteTransactionRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions.TransactionRepository;

namespace Pos.Tests.Data
{
    // The local reads of the screens, from a database replicated from the service stand-in's data
    [Collection("LocalDatabase")]
    public class ReplicationTests : IClassFixture<OmniFixture>
    {
        /// <summary>
        /// Bound to the fixture's constant, so every store-scoped call in these tests uses the same
        /// store as the fixture.
        /// </summary>
        private const string StoreId = OmniFixture.StoreId;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own repository
        /// and service; the service methods take the repository as an argument instead of holding
        /// one.
        /// </summary>
        private readonly ItemRepository items = new ItemRepository();
        private readonly ItemService itemService = new ItemService();

        public ReplicationTests(OmniFixture fixture)
        {
            // Runs for every test, because the instance is recreated per test while one fixture
            // object is shared by the whole class.
            fixture.Use();
        }

        [Fact]
        public async Task ItemsAreFoundByIdBarcodeMaskAndSearch()
        {
            // An id lookup is expected to give description, price with its currency, and unit from
            // the record; an unknown id gives an UnknownRetailItem instead of null.
            var coffee = itemService.GetRetailItemById(items, "40000");
            Assert.Equal(("Coffee beans 500 g", 8.9m, "EUR", "Piece"), (coffee.Description, coffee.Price.Value, coffee.Price.Currency.Id, coffee.UnitOfMeasure.Description));
            Assert.IsType<UnknownRetailItem>(itemService.GetRetailItemById(items, "99999"));

            // A barcode can carry its own unit: 5701234000063 is expected to resolve to item 40030
            // in PACK6 at a price of 6.
            var pack = itemService.GetRetailItemByBarcode(items, "5701234000063");
            Assert.Equal(("40030", "PACK6", 6m), (pack.Id, pack.UnitOfMeasure.Id, pack.Price.Value));
            // Passing a unit id picks that unit for another barcode, and the item is expected back
            // in PACK6 at 6.
            var asked = itemService.GetRetailItemByBarcode(items, "5701234000056", "PACK6");
            Assert.Equal(("PACK6", 6m), (asked.UnitOfMeasure.Id, asked.Price.Value));
            // A variant barcode is expected to select variant 003 on the returned item; a short or
            // unknown code gives UnknownRetailItem.
            Assert.Equal("003", itemService.GetRetailItemByBarcode(items, "5701234000049").SelectedVariant.Id);
            Assert.IsType<UnknownRetailItem>(itemService.GetRetailItemByBarcode(items, "123"));

            // The async overload also reads the barcode masks and takes the transaction repository
            // for prices; this code is expected to give item 40040 with a quantity of 1.25, where
            // a plain barcode gets 1.
            var weighed = await itemService.GetRetailItemByBarcodeAsync(items, new BarcodeMaskRepository(), new TransactionRepository(), StoreId, "2300042012507");
            Assert.Equal(("40040", 1.25m), (weighed.RetailItem.Id, weighed.Qty));

            // "TEA" is expected to match exactly one item, 40080; an empty search is expected to
            // return all 10 items, the same total the replication progress counts.
            Assert.Equal("40080", itemService.RetailItemSearch(items, "TEA").Single().Id);
            Assert.Equal(10, itemService.RetailItemSearch(items, "").Count);
            // Assert.Equal on sequences compares order as well as contents, so this and the next
            // two checks fix the PLU menu, variant and unit order.
            Assert.Equal(new[] { "40000", "40080", "40040", "40060", "40070" }, itemService.GetPLUMenuRetailItems(items).Select(x => x.Item.Id));
            Assert.Equal(new[] { "Blue M", "Blue L", "Red M" }, itemService.GetVariantsByItemId(items, "40020").Select(x => x.ToString()));
            Assert.Equal(new[] { "PACK6", "PCS" }, itemService.ItemUnitOfMeasuresGetByItemId(items, "40030").Select(x => x.Id));
            Assert.Equal("Kilogram", itemService.UnitOfMeasureGetById(items, "KG").Description);
            // Prices variant 003 of item 40020 in PCS, with the discount group and loyalty scheme
            // arguments left empty; the expected price is 17.
            Assert.Equal(17m, new TransactionRepository().GetItemPrice(StoreId, "40020", "003", "PCS", "", ""));
            // The tax setup maps item id to a code held as a string, so the expected value is the
            // text "14".
            Assert.Equal("14", new TransactionRepository().GetTaxSetup()["40000"]);
        }

        [Fact]
        public void TerminalComesWithStoreAndStaffLogInByPassword()
        {
            var terminals = new TerminalRepository();
            var terminal = terminals.GetTerminal("P0033");
            // The terminal is expected to arrive with its store and that store's currency, symbol
            // included, plus a 5 minute auto log-off.
            Assert.Equal((5, "S0001", "EUR", "€"), (terminal.AutoLogOffAfterMin, terminal.Store.Id, terminal.Store.Currency.Id, terminal.Store.Currency.Symbol));
            // An unknown terminal id gives UnknownTerminal rather than null.
            Assert.IsType<UnknownTerminal>(terminals.GetTerminal("P9999"));
            Assert.Equal(3, terminals.GetTerminalCount());

            var users = new UserRepository();
            // Id and password are checked together: the right pair returns staff 101, while a
            // wrong password or an unknown id each return UnknownStaff.
            Assert.Equal("101", users.LoginUser("101", "1234").Id);
            Assert.IsType<UnknownStaff>(users.LoginUser("101", "5678"));
            Assert.IsType<UnknownStaff>(users.LoginUser("999", ""));
        }

        [Fact]
        public void TenderTypesAndCurrenciesOfTheStore()
        {
            var tenders = new TenderTypeService(new TenderTypeRepository());
            var cash = tenders.GetTenderTypeByName(TenderTypeName.Cash, StoreId);
            // Cash rounds to 0.05 and names itself (id 1) as its change tender type, so change for
            // cash goes back as cash.
            Assert.Equal(("1", 0.05m, "1"), (cash.Id, cash.RoundOff, cash.ChangeTenderType.Id));
            Assert.Equal("3", tenders.GetTenderTypeByName(TenderTypeName.Card, StoreId).Id);
            Assert.Equal("5", tenders.GetTenderTypeByName(TenderTypeName.Points, StoreId).Id);
            // USD has its own tender type, 4, in this store.
            Assert.Equal("4", tenders.GetTenderTypeByCurrencyCode("USD", StoreId).Id);
            Assert.Equal(CurrencyRoundingMethod.RoundDown, tenders.GetTenderById("5", StoreId).RoundOffType);
            // Unlike terminals and staff, an unknown tender id returns null and not a special-case
            // object.
            Assert.Null(tenders.GetTenderById("9", StoreId));

            var currencies = new CurrencyService(new CurrencyRepository());
            Assert.Equal("pts", currencies.GetCurrency("LOY").Symbol);
            Assert.Equal(0.92m, currencies.GetCurrencyExchRate("USD").CurrencyFactor);
            Assert.Equal(2, currencies.GetStoreTenderTypeCurrencies().Count);
            // System settings are read by id as strings; PointsPerAmount is expected to be "10".
            Assert.Equal("10", new SystemSettingsRepository().GetSystemSettingValueById("PointsPerAmount"));
        }

        [Fact]
        public void HospitalitySetupOfTheStore()
        {
            var hospitality = new HospitalityService(new HospitalityRepository(), null, new UserRepository());
            var terminal = new TerminalRepository().GetTerminal(OmniFixture.TerminalId);
            terminal.Staff = new Staff { Id = "102" };
            // The default type is asked for with the terminal carrying staff 102, set just above.
            Assert.Equal("DINEIN", hospitality.GetDefaultHospTypeId(terminal));
            Assert.Equal("CS1", hospitality.GetHospType("TAKEAWAY", StoreId).ColorSetId);
            // The second argument filters the types: "DINE" is expected to keep only DINEIN.
            Assert.Equal(new[] { "DINEIN" }, hospitality.GetHospTypes(StoreId, "DINE").Select(x => x.Id));
            Assert.Equal("MAIN", hospitality.GetRestaurantMenuType(StoreId, "2").CodeOnPos);
            Assert.Equal(3, hospitality.GetRestaurantMenuTypes(StoreId).Count);
            Assert.Equal(new[] { "No onions", "Well done" }, hospitality.GetStandardTexts().Select(x => x.Text));
            Assert.Equal("To pay", new HospitalityRepository().GetHospMainStatus("AS1", "3").Description);
            // A GUI status lookup for an unknown set and code pair returns null.
            Assert.Null(new HospitalityRepository().GetHospGuiStatus("CS1", "TOPAY"));
        }

        [Fact]
        public void IncrementalReplicationTakesChangesAndSendsTheOffLineQueue()
        {
            // A fresh GUID in the name keeps this database file apart from those of other tests
            // and runs.
            var databaseFile = Path.Combine(Path.GetTempPath(), "pos-test-" + Guid.NewGuid().ToString("N") + ".db3");
            DB.CreateTables(databaseFile);
            var progress = new List<string>();
            // Full run in batches of 4 with a progress callback: item progress is expected at
            // 4/10, 8/10 and then 10/10, the last batch taking the remaining 2.
            new Main("").ReplicateAll(StoreId, OmniFixture.TerminalId, true, 4, progress.Add);
            Assert.Equal(new[] { "Item 4/10", "Item 8/10", "Item 10/10" }, progress.Where(x => x.StartsWith("Item ")));
            Assert.Equal("", new ReplicationStatusRepository().GetLastUpdatingTableStatus());

            // The service gives a changed record the next key
            var data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            ((JArray)data["Items"]).Add(new JObject { ["Id"] = "40010", ["Description"] = "Espresso cup, white", ["UnitOfMeasure"] = new JObject { ["Id"] = "PCS" } });
            // The edited data goes to a new temp file, so data.json in the output folder stays as
            // it is for the other tests.
            var dataFile = Path.Combine(Path.GetTempPath(), "omni-data-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(dataFile, data.ToString());
            var port = FreePort();
            // Disposing the server at the end of the using block stops it; the two temp files are
            // deleted only after that.
            using (var changed = new Server(port, dataFile))
            {
                changed.Start();
                // Points the web service client at the new server on the loopback address and free
                // port, so the remote calls below see the edited data.
                Utils.InitWebService("test-device", Utils.AppType.MobilePOS, "http://127.0.0.1:" + port, 0, "en");

                var service = OmniFixture.NewService();
                var transaction = service.CreateRetailTransaction(OmniFixture.LoggedInTerminal());
                service.AddItemToRetailTransaction(transaction, items.GetRetailItemById("40000"), 1);
                var cash = new TenderTypeService(new TenderTypeRepository()).GetTenderTypeByName(TenderTypeName.Cash, StoreId);
                // The payment is 8.9 in cash, exactly the price of item 40000, so the sale is
                // fully paid before it is posted.
                transaction.AddTenderLine(new Payment { Amount = new Money(8.9m, transaction.Terminal.Store.Currency), TenderType = cash });
                var local = new TransactionRepository();
                // Posting locally puts the sale in the offline queue, so the count becomes 1.
                service.PostRetailTransactionLocally(local, new RemoteTerminalRepository(), new OffLineTransaction { RetailTransaction = transaction });
                Assert.Equal(1, local.GetOffLineTransactionCount());

                // Second run with false, 0 and no callback; afterwards 40010 is readable, 40000 is
                // unchanged, the queue is empty and the server lists exactly one latest
                // transaction for the terminal.
                new Main("").ReplicateAll(StoreId, OmniFixture.TerminalId, false, 0);
                Assert.Equal("Espresso cup, white", items.GetRetailItemById("40010").Description);
                Assert.Equal("Coffee beans 500 g", items.GetRetailItemById("40000").Description);
                Assert.Equal(0, local.GetOffLineTransactionCount());
                Assert.Single(new RemoteTransactionRepository().GetLatestTransactions(StoreId, OmniFixture.TerminalId, 10, true, true));
            }
            File.Delete(dataFile);
            File.Delete(databaseFile);
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system pick a free loopback port; the listener is stopped
            // right after its port is read, so the server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
