using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Customers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Images;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.LoyaltyContacts;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.PublishedOffers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Recommendations;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Replication;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Utils;
using Xunit;
using RemoteItemRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Items.ItemRepository;
using RegistrationRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Terminals.TerminalRepository;

namespace Pos.Tests.Omni
{
    // The service client's look-ups, against the service stand-in
    [Collection("LocalDatabase")]
    public class LookupTests : IClassFixture<OmniFixture>
    {
        private readonly RemoteItemRepository items = new RemoteItemRepository();
        private readonly LoyaltyContactRepository contacts = new LoyaltyContactRepository();

        public LookupTests(OmniFixture fixture)
        {
            fixture.Use();
        }

        [Fact]
        public void PingAndRegistrationReachTheService()
        {
            Assert.Contains(OmniFixture.StoreId, new Utils().PingServer());
            Assert.True(new RegistrationRepository().Registration(OmniFixture.TerminalId, "device-1", RegistrationRepository.AppType.IPAD_POS));
        }

        [Fact]
        public void CustomersAreFoundByEachSearchType()
        {
            var customers = new CustomerRepository();
            // A lower-case id finds the customer whose id is stored in upper case.
            Assert.Equal("Carl Dahl", customers.CustomerGetByCustomerId("c0003").Name);
            // An email search matches on part of the address.
            Assert.Equal("C0002", customers.CustomerSearchByEmail("bergbuilding").Single().Id);
            // A name search on part of the name finds two customers, listed in id order.
            Assert.Equal(new[] { "C0001", "C0002" }, customers.CustomerSearchByName("berg").Select(x => x.Id));
            Assert.Equal("C0004", customers.CustomerSearchByPhoneNumber("0404").Single().Id);
            Assert.Single(customers.CustomerSearch(CustomerSearchType.All, "carl", 1));
        }

        [Fact]
        public void MemberContactsAreFoundAndCreated()
        {
            // Part of a surname finds both matching contacts.
            Assert.Equal(2, contacts.ContactSearch(ContactSearchType.Name, "holm").Count);
            Assert.Equal("Sara Lind", contacts.ContactSearch(ContactSearchType.Phone, "5551002").Single().Name);
            Assert.Equal("Sara Lind", contacts.ContactGetByCardId("10002").Name);
            // The contact's account carries its point balance, 2500.
            Assert.Equal(2500m, contacts.ContactGetById("MC0001", 10).Account.PointBalance);

            // The created contact comes back with an id and a card, and the card finds the same
            // contact.
            var created = contacts.ContactCreate(new MemberContact { UserName = "nina", Email = "nina@example.com", Password = "pw", FirstName = "Nina" });
            Assert.Equal(created.Id, contacts.ContactGetByCardId(created.Card.Id).Id);
            // A user name that differs only in case from an existing one is refused.
            Assert.Throws<Exception>(() => contacts.ContactCreate(new MemberContact { UserName = "NINA" }));
        }

        [Fact]
        public void PricesAreCheckedWithTheServiceDiscounts()
        {
            var terminal = OmniFixture.LoggedInTerminal();
            var local = new ItemRepository();
            // One chocolate bar: 2.20 less the service's 10 % is 1.98.
            Assert.Equal(1.98m, items.RetailItemPriceCheck(local.GetRetailItemById("40050"), terminal));

            var tshirt = local.GetRetailItemById("40020");
            tshirt.SelectedVariant = tshirt.Variants.Single(x => x.Id == "003");
            var transaction = OmniFixture.NewService().CreateRetailTransaction(terminal);
            // Checking a price against a transaction does not add the item to it.
            Assert.Equal(13.60m, items.RetailItemPriceCheckInTransaction(tshirt, transaction));
            Assert.Empty(transaction.SaleLines);

            // The six-pack unit of item 40030 is priced as a pack, 6.00; it is the last item in
            // the list, so Last picks its result.
            var pack = local.GetRetailItemById("40030", "PACK6");
            var checkedItems = items.RetailItemPriceCheck(new List<RetailItem> { local.GetRetailItemById("40000"), pack }, terminal);
            Assert.Equal(6.00m, checkedItems.Last().Price.Value);

            // Two variants of one item keep each its own price
            var blue = local.GetRetailItemById("40020");
            blue.SelectedVariant = blue.Variants.Single(x => x.Id == "001");
            // A list check returns prices in the order the items were given, whether or not a
            // transaction is passed.
            Assert.Equal(new[] { 15.00m, 13.60m }, items.RetailItemPriceCheck(new List<RetailItem> { blue, tshirt }, terminal).Select(x => x.Price.Value));
            Assert.Equal(new[] { 15.00m, 13.60m }, items.RetailItemPriceCheckInTransaction(new List<RetailItem> { blue, tshirt }, transaction).Select(x => x.Price.Value));
        }

        [Fact]
        public void ListPriceCheckPricesEveryItemForTheMember()
        {
            var local = new ItemRepository();
            var transaction = OmniFixture.NewService().CreateRetailTransaction(OmniFixture.LoggedInTerminal());
            // With a member attached, the chocolate is still 1.98 and the coffee stays at 8.90.
            transaction.LoyaltyContact = contacts.ContactGetByCardId("10002");
            var checkedItems = items.RetailItemPriceCheckInTransaction(new List<RetailItem> { local.GetRetailItemById("40050"), local.GetRetailItemById("40000") }, transaction);
            Assert.Equal(new[] { 1.98m, 8.90m }, checkedItems.Select(x => x.Price.Value));
        }

        [Fact]
        public void StockCrossSellingAndImagesAreLookedUp()
        {
            // Stock for variant 002 of item 40020 at this store shows 10 on hand.
            Assert.Equal(10m, items.RetailItemsInStockGet(OmniFixture.StoreId, OmniFixture.TerminalId, "40020", "002", 3).Single().QtyActualInventory);
            Assert.Equal(new[] { "40010", "40050" }, items.GetCrossSellRetailItemIds(OmniFixture.StoreId, "40000"));

            // The image is sent base64-encoded and is a bitmap of the requested size.
            var bitmap = Convert.FromBase64String(items.ImageGetByRetailItemId("40000", new ImageSize(4, 3)).Image);
            // A BMP file starts with the bytes 'B' and 'M'.
            Assert.Equal(new[] { (byte)'B', (byte)'M' }, bitmap.Take(2));
            // Offset 18 of a BMP file holds the pixel width, 4 as requested.
            Assert.Equal(4, BitConverter.ToInt32(bitmap, 18));
            Assert.Single(items.ImagesGetByVariantId("40020", "003", new ImageSize(4, 3)));
            Assert.NotNull(new ImageRepository().ImageGetById("IMG40010", new ImageSize(1, 1)).Image);
            Assert.NotNull(new ImageRepository().ImagePrinterLogoGetByStoreId(OmniFixture.StoreId, new ImageSize(1, 1)).Image);
        }

        [Fact]
        public void OffersAndRecommendationsFollowTheContactAndItems()
        {
            var offers = new OfferRepository();
            // Card 10001 with no item filter gets three offers, while card 10002 filtered to item
            // 40010 gets none.
            Assert.Equal(3, offers.GetPublishedOffers("10001", "", OmniFixture.StoreId).Count);
            Assert.Empty(offers.GetPublishedOffers("10002", "40010", OmniFixture.StoreId));

            var recommendations = new RecommendationsRepository();
            Assert.True(recommendations.IsActive());
            Assert.Equal(new[] { "40010", "40050" }, recommendations.GetRecommendedItemIDList("101", OmniFixture.StoreId, new List<string> { "40000", "40080" }));
        }

        [Fact]
        public void ReplicationComesInBatchesByKey()
        {
            var replication = new ReplicationRepository();
            // Ten items in all: a batch size of 6 with empty keys returns 6 and reports 4 left.
            var first = replication.ReplicateItems(OmniFixture.StoreId, 6, true, "", "");
            Assert.Equal(6, first.Records.Count);
            Assert.Equal(4, first.RecordsRemaining);

            // Passing back the previous batch's last key and max key returns the remaining 4 and
            // reports 0 left.
            var second = replication.ReplicateItems(OmniFixture.StoreId, 6, true, first.LastKey, first.MaxKey);
            Assert.Equal(4, second.Records.Count);
            Assert.Equal(0, second.RecordsRemaining);
            // With the flag false and starting after the last key, no records come back.
            Assert.Empty(replication.ReplicateItems(OmniFixture.StoreId, 6, false, second.LastKey, "").Records);
        }

        [Fact]
        public void FaultsAndAnUnreachableServiceThrow()
        {
            // A service fault comes back as an Exception whose message carries the fault code.
            var fault = Assert.Throws<Exception>(() => contacts.ContactGetByCardId("99999"));
            Assert.Contains("ContactNotFound", fault.Message);

            // Port 1 on loopback is used as an address with no service behind it; this setting
            // holds until the next test's constructor calls Use.
            Utils.InitWebService("test-device", Utils.AppType.MobilePOS, "http://127.0.0.1:1/", 0, "en");
            Assert.ThrowsAny<System.Net.Http.HttpRequestException>(() => new Utils().PingServer());
        }
    }
}
