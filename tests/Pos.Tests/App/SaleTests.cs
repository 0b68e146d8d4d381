/*
 * Checks the ways items get onto a sale: scanned barcodes (weight-embedding ones included), a
 * barcode typed into the search box, QR codes carrying a basket or a member, an item search with
 * variants, and PLU tiles. Each test starts the app in an AppHost, logs in, opens the sale screen
 * and asserts on the rendered screen text. One test builds the list adapters directly, to check a
 * tap on a row that was never laid out.
 */
using Android.App;
using Android.Support.V7.Widget;
using Presentation.Adapters;
using Xunit;

namespace Pos.Tests.App
{
    // J14-J19: putting items on the sale
    [Collection("LocalDatabase")]
    public class SaleTests
    {
        [Fact]
        public void BarcodesAddItemsWeighedOnesThroughTheMask()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                // Mask 23 + item 00042 + 1.234 kg + check digit
                Device.Scan("2300042012345");
                Assert.Contains("#RetailPosScreenItemQty \"Qty: 1.234\"", app.Screen);
                // The quantity is the 1.234 kg read from the barcode, and the line price is 3.07.
                Assert.Contains("#RetailPosScreenItemPrice \"3.07 €\"", app.Screen);
                Device.Scan("5709999999999");
                // An unknown barcode adds nothing and opens a message, which is closed next.
                Assert.Contains("No item has this barcode.", app.Screen);
                Device.PressDialogButton("positive");
                // A barcode typed in the search box adds its item and closes the search
                Device.ChooseMenu("menu_pos_search");
                // The trailing newline submits the search.
                Device.TypeText("search_key", "5701234000001\n");
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.Contains("#RetailPosScreenItemName \"Coffee beans 500 g\"", app.Screen);
                // The item count sums quantities, weights included: 1.234 + 1 = 2.234.
                Assert.Contains("#PosTotalItems \"Items: 2.234\"", app.Screen);
                // A weighed item with variants keeps its weight through the choice of variant
                Device.Scan("2300043007508");
                Device.PickRow("SelectVariantList", 0);
                // The expected text has no closing quote, so the quantity may have more digits
                // after 0.75.
                Assert.Contains("#RetailPosScreenItemQty \"Qty: 0.75", app.Screen);
            }
        }

        [Fact]
        public void QrCodesAddABasketOrOpenTheMembersCard()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_scan_barcode");
                // Fields are split by "|"; after BARCODES, each field is a barcode with an
                // optional "*count". The last barcode is unknown, which raises the partial message
                // while the items that were found are still added.
                Device.Scan("BARCODES|5701234000018*2|5701234000025|5709999999999");
                Assert.Contains("Some items of the QR code were not found.", app.Screen);
                Device.PressDialogButton("positive");
                Assert.Contains("#RetailPosScreenItemQty \"Qty: 2\"", app.Screen);
                Assert.Contains("#RetailPosScreenItemVariant \"Blue M\"", app.Screen);
                Assert.Contains("#PosTotalTotal \"24.00 €\"", app.Screen);
                Device.ChooseMenu("menu_scan_barcode");
                // A CONTACT code opens the member's card, with an option to add the member to the
                // sale, instead of adding an item.
                Device.Scan("CONTACT|10001");
                Assert.Contains("== LoyaltyContactActivity", app.Screen);
                Assert.Contains("#LoyaltyContactDetailAddToTransaction", app.Screen);
            }
        }

        [Fact]
        public void SearchedItemWithVariantsIsAddedAsTheVariantChosen()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_search");
                Device.TypeText("search_key", "shirt\n");
                // "shirt" matches exactly one row.
                Assert.Contains("#items (1 rows)", app.Screen);
                Device.PickRow("items", 0);
                Assert.Contains("== SelectVariantActivity: T-shirt", app.Screen);
                // Variant row 2 is Red M, which goes on the sale at 17.00.
                Device.PickRow("SelectVariantList", 2);
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.Contains("#RetailPosScreenItemVariant \"Red M\"", app.Screen);
                Assert.Contains("#RetailPosScreenItemPrice \"17.00 €\"", app.Screen);
            }
        }

        [Fact]
        public void PluKeyAddsItsItem()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_plu");
                Assert.Contains("#txt3 \"Apples\"", app.Screen);
                Device.Tap("ImgContainer3");
                // Tile 3 on the first PLU page is Apples at 2.49.
                Assert.Contains("#PosTotalTotal \"2.49 €\"", app.Screen);
                Device.Swipe("pager", "left");
                Device.Tap("ImgContainer1");
                // After the swipe, tile 1 on the next page adds 6.39 − 2.49 = 3.90.
                Assert.Contains("#PosTotalTotal \"6.39 €\"", app.Screen);
                // Back closes the PLU screen and returns to the sale list.
                Device.Back();
                Assert.Contains("#RetailPosScreenItemName \"Apples\"", app.Screen);
            }
        }

        [Fact]
        public void RowTappedBeforeTheListLaysItOutDoesNothing()
        {
            using (var app = new AppHost())
            {
                // Start without login is enough, since no screen flow is used.
                app.Start();
                // A row's holder has no position until the list lays it out (as while the list is being updated)
                var contactTapped = false;
                // The second callback records whether the contact action was triggered by the tap.
                var saleLines = new RetailPosAdapter(new Application(), line => { }, () => contactTapped = true);
                // The holder is created but never bound, so it has no position when clicked.
                saleLines.OnCreateViewHolder(new RecyclerView(new Application()), 0).ItemView.PerformClick();
                Assert.False(contactTapped);
                var rows = new ItemListAdapter<string>(Presentation.Resource.Layout.TenderLineItem, (row, text) => { }, text => { });
                // There is no assert: this part passes as long as the click does not throw.
                rows.OnCreateViewHolder(new RecyclerView(new Application()), 0).ItemView.PerformClick();
            }
        }

        [Fact]
        public void LineOpensAndPullDownRecalculatesWithTheServicesDiscount()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000070");
                Assert.Contains("#PosTotalApprox \"approx.\"", app.Screen);
                Assert.DoesNotContain("RetailPosScreenItemDiscount", app.Screen);
                Device.PickRow("fragment_retail_pos_recyclerview", 0);
                Assert.Contains("== RetailItemActivity", app.Screen);
                Assert.Contains("#retail_item_name \"Chocolate bar\"", app.Screen);
                // The positive button closes the hint shown over the line screen.
                Device.PressDialogButton("positive");
                Device.Back();
                // Tapping the swipe-refresh layout triggers the pull-down recalculation.
                Device.Tap("fragment_retail_pos_swipe_refresh_layout");
                Assert.Contains("#RetailPosScreenItemDiscount \"Discount: 0.22 €\"", app.Screen);
                // The service's 0.22 discount takes the line from 2.20 to 1.98, and the total is
                // no longer approximate.
                Assert.Contains("#PosTotalTotal \"1.98 €\"", app.Screen);
                Assert.DoesNotContain("approx.", app.Screen);
            }
        }
    }
}
