/*
 * Drives the running app through a sale line's screen and the sale's own menu actions, checking
 * the rendered screen text after each step. Each test opens an AppHost, logs in and builds a sale
 * by scanning barcodes; the private helpers chain the taps, menu picks and numpad entries that
 * several tests share. Screen assertions match a widget id followed by its quoted text, so any
 * changed amount or label fails them. Some tests also read AppData.Transaction or a
 * TransactionRepository to check what the app stored, not only what it showed. The LocalDatabase
 * collection keeps these tests from running in parallel with others that use the same database.
 */
using System.Linq;
using Android.App;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions;
using Presentation.Utils;
using Xunit;

namespace Pos.Tests.App
{
    // J20-J29: a sale line's screen and the sale's own actions, from the sale screen
    [Collection("LocalDatabase")]
    public class SaleLineTests
    {
        /// <summary>
        /// The scanned item sells at 8.90 (the price the return-mode test shows for the same
        /// barcode), so one tap on increase gives 2 × 8.90 = 17.80.
        /// </summary>
        [Fact]
        public void LineQuantityPriceAndVoidChangeTheLineAndTheTotals()
        {
            using (var app = new AppHost())
            {
                OpenLine(app, "5701234000001");
                Device.Tap("increase");
                // Any hint the tap brought up is cleared before the total is read; Dismiss does
                // nothing when no hint shows.
                Dismiss();
                Assert.Contains("#total \"17.80 €\"", app.Screen);
                Device.Tap("qty");
                AppHost.Numpad("99999");
                // Typing 99999 shows 10000, so the quantity screen caps the entry at that value
                // rather than refusing it.
                Assert.Contains("#qty \"Qty: 10000\"", app.Screen);
                Device.Tap("qty");
                AppHost.Numpad("3");
                Device.Tap("decrease");
                // The quantity is set to 3, and one decrease brings it to 2.
                Assert.Contains("#qty \"Qty: 2\"", app.Screen);
                Device.Tap("pricePerUnit");
                AppHost.Numpad("7.5");
                Assert.Contains("#pricePerUnit \"7.50 € per Piece\"", app.Screen);
                // With quantity 2 and a unit price of 7.5, the sale total is 2 × 7.50 = 15.00.
                Assert.Contains("#PosTotalTotal \"15.00 €\"", app.Screen);
                Device.Tap("voidline");
                // Voiding keeps the line but marks it Voided and disables its Add button; as the
                // only line, it leaves the whole sale all voided.
                Assert.Contains("#total \"Voided\"", app.Screen);
                Assert.Contains("#increase \"Add\" (disabled)", app.Screen);
                Assert.Contains("#PosTotalTotal \"All voided\"", app.Screen);
                // The same button toggles, so a second tap restores the line at its 15.00 total.
                Device.Tap("voidline");
                Assert.Contains("#total \"15.00 €\"", app.Screen);
                Device.Tap("PosTotalPay");
                // The restored 15.00 carries into the payment screen as the balance.
                Assert.Contains("#balance \"15.00 €\"", app.Screen);
            }
        }

        /// <summary>
        /// The line is one item at 8.90, so a 100 amount discount is refused; 10% takes off 0.89
        /// and leaves 8.01. A further 10% on the total is 0.801, rounded to 0.80, leaving 7.21.
        /// </summary>
        [Fact]
        public void DiscountsOnTheLineAndTheTotalRefuseTooHighValues()
        {
            using (var app = new AppHost())
            {
                OpenLine(app, "5701234000001");
                LineDiscount("line_discount_amount", "100");
                Dismiss();
                Assert.Contains("The discount is higher than the line amount.", app.Screen);
                // Closes the refusal dialog so the percentage discount can be entered.
                Device.PressDialogButton("positive");
                LineDiscount("line_discount_percentage", "10");
                Assert.Contains("#item_discount \"Discount: 0.89 €\"", app.Screen);
                Assert.Contains("#total \"8.01 €\"", app.Screen);
                Device.ChooseMenu("home");

                // Judged by the messages, drawer row 2 takes a percentage and row 3 an amount:
                // 150% is too high, and 1000 is more than the 8.01 balance.
                Drawer(2, "150");
                Assert.Contains("The discount percentage is too high.", app.Screen);
                Device.PressDialogButton("positive");
                Drawer(3, "1000");
                Assert.Contains("The discount is higher than the balance.", app.Screen);
                Device.PressDialogButton("positive");
                Drawer(2, "10");
                Assert.Contains("#PosTotalTotal \"7.21 €\"", app.Screen);
                Device.ChooseMenu("home");
                // Reopening the drawer shows the total discount that was applied as the subtitle
                // of its row.
                Assert.Contains("#RetailPosDrawerItemSubtitle \"Discount: 10%\"", app.Screen);
            }
        }

        [Fact]
        public void ReturnModeTurnsOnlyTheNextItemIntoAReturn()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("home");
                // Drawer row 7 turns return mode on for one item only.
                Device.PickRow("drawer", 7);
                Assert.Contains("#fragment_retail_pos_return_mode_on \"Return next item\"", app.Screen);
                Device.Scan("5701234000056");
                // Return mode is already off for this second scan, so the item sells normally at
                // 8.90.
                Device.Scan("5701234000001");
                Assert.DoesNotContain("return_mode_on", app.Screen);
                Assert.Contains("#RetailPosScreenItemPrice \"-1.20 €\"", app.Screen);
                Assert.Contains("#RetailPosScreenItemPrice \"8.90 €\"", app.Screen);
                // 8.90 − 1.20 = 7.70, the sale plus the returned item.
                Assert.Contains("#PosTotalTotal \"7.70 €\"", app.Screen);
            }
        }

        [Fact]
        public void OtherUnitOfMeasureIsSetOnTheLineAndPricedByTheService()
        {
            using (var app = new AppHost())
            {
                OpenLine(app, "5701234000056");
                Device.Tap("item_uom");
                // Opens the item's list of units; row 0 is Pack of 6.
                Assert.Contains("#SelectItemUnitOfMeasureItemTitle \"Pack of 6\"", app.Screen);
                Device.PickRow("SelectItemUomList", 0);
                Assert.Contains("#item_uom \"PACK6\"", app.Screen);
                // The price text ends in the new unit; its amount is not checked here.
                Assert.Contains(" per Pack of 6\"", app.Screen);
                Dismiss();
                Device.Tap("PosTotalPay");
                // The balance is 6.00 for the one line, now in packs of 6.
                Assert.Contains("#balance \"6.00 €\"", app.Screen);
            }
        }

        [Fact]
        public void PackBarcodeIsLookedUpAndSoldAsThePack()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnScanLookup");
                Device.Scan("5701234000063");
                // A lookup scan of the pack barcode prices the pack at 6.00.
                Assert.Contains("#price_per_unit \"6.00 € per Pack of 6\"", app.Screen);
                Device.Tap("btnsale");
                Device.PickRow("fragment_retail_pos_recyclerview", 0);
                // Opening the first sale line shows that the line was added in PACK6, the unit the
                // lookup found.
                Assert.Contains("#item_uom \"PACK6\"", app.Screen);
            }
        }

        [Fact]
        public void StockPerStoreAndCrossSellFromTheLine()
        {
            using (var app = new AppHost())
            {
                OpenLine(app, "5701234000001");
                // The line screen shows a stock of 40 for the item.
                Assert.Contains("#item_stock \"In stock: 40\"", app.Screen);
                // Tapping the stock lists one row per store, here S0001 and S0002.
                Device.Tap("item_stock");
                Assert.Contains("#RetailItemStockItemTitle \"S0001\"", app.Screen);
                Assert.Contains("#RetailItemStockItemTitle \"S0002\"", app.Screen);
                Device.Back();
                Dismiss();
                Device.Tap("crossselling");
                Assert.Contains("#RetailItemSearchItemTitle \"Espresso cup\"", app.Screen);
                // Row 1 of the cross-sell list adds the chocolate bar to the sale.
                Device.PickRow("items", 1);
                // Back on the line screen, now showing the item added
                Assert.Contains("#retail_item_name \"Chocolate bar\"", app.Screen);
                Assert.Contains("#PosTotalItems \"Items: 2\"", app.Screen);
                // The cross-sell button is not shown for the newly added item.
                Assert.DoesNotContain("#crossselling", app.Screen);
                Device.Scan("5701234000032");
                // After a scan from the line screen, the stock field reads Not in stock.
                Assert.Contains("#item_stock \"Not in stock\"", app.Screen);
            }
        }

        [Fact]
        public void LookedUpVariantShowsTheServicesPriceAndGoesOnASale()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnScanLookup");
                Device.PickRow("items", 2);
                // Row 2 of the lookup list is an item with variants; variant row 2 is Red M,
                // priced at 13.60.
                Device.PickRow("SelectVariantList", 2);
                Assert.Contains("#variant_desc \"Red M\"", app.Screen);
                Assert.Contains("#price_per_unit \"13.60 € per Piece\"", app.Screen);
                // A lookup does not create a sale.
                Assert.Null(AppData.Transaction);
                // The sale is created only when the looked-up item is put on a sale.
                Device.Tap("btnsale");
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.Contains("#RetailPosScreenItemVariant \"Red M\"", app.Screen);
            }
        }

        [Fact]
        public void SaleIsSentToTheRegisterUnderANameButNotWhenEmpty()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("home");
                // Drawer row 4 suspends the sale, which is refused while the sale has no items.
                Device.PickRow("drawer", 4);
                Assert.Contains("A sale without items cannot be suspended.", app.Screen);
                Device.PressDialogButton("positive");
                Device.Scan("5701234000001");
                Device.Tap("PosTotalPay");
                Device.Tap("sendToRegisterButton");
                Device.TypeText("EditTextDialogEditText", "Register 1");
                Device.PressDialogButton("positive");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                Assert.Null(AppData.Transaction);
                // The typed name becomes the suspended transaction's Description, and Single
                // requires exactly one suspended sale for store S0001.
                Assert.Equal("Register 1", new TransactionRepository().GetAllSuspendedTransactions("S0001").Single().Description);
            }
        }

        [Fact]
        public void BackVoidsTheSaleUnlessItHasTenderLines()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Device.Back();
                Assert.Contains("Void the sale?", app.Screen);
                Device.PressDialogButton("positive");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                Assert.Null(AppData.Transaction);
                // After Back is confirmed, the voided sale can still be found by the search, but
                // it has no sale lines.
                Assert.Empty(new TransactionRepository().TransactionSearch("", "", "Coffee").Single().SaleLines);

                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Device.Tap("PosTotalPay");
                Device.Tap("payCashButton");
                AppHost.Numpad("5");
                // With a 5 cash tender on the sale, the same Back and confirm is refused and the
                // sale screen stays open.
                Device.Back();
                Device.Back();
                Device.PressDialogButton("positive");
                Assert.Contains("The sale has tender lines; void them first.", app.Screen);
                Assert.Contains("== RetailPosActivity", app.Screen);
            }
        }

        [Fact]
        public void TotalsAreApproximateUntilCalculatedAndPayOpensPayment()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                // Payment is disabled while the sale has no lines.
                Assert.Contains("#PosTotalPay \"Payment\" (disabled)", app.Screen);
                // This barcode is the chocolate bar; its total is marked approx. until the service
                // has calculated it.
                Device.Scan("5701234000070");
                Assert.Contains("#PosTotalApprox \"approx.\"", app.Screen);
                Device.Tap("PosTotalPay");
                Assert.Contains("== PaymentActivity", app.Screen);
                Device.Back();
                // The service's store discount is in, the totals are no longer approximate
                Assert.Contains("#PosTotalDiscount \"Discount: 0.22 €\"", app.Screen);
                Assert.DoesNotContain("approx.", app.Screen);
            }
        }

        // A new sale with the item scanned, its line opened and the first hint dismissed
        private static void OpenLine(AppHost app, string barcode)
        {
            app.StartAndLogIn();
            Device.Tap("btnPosMenu");
            Device.Scan(barcode);
            // Row 0 is the first line, the only one right after the scan.
            Device.PickRow("fragment_retail_pos_recyclerview", 0);
            Dismiss();
        }

        // The how-to hints shown once each over the line screen
        private static void Dismiss()
        {
            // A screen containing two spaces followed by "Tap the " counts as a hint; each
            // positive press closes one, and the loop stops once no hint text remains.
            while (Device.Screen().Contains("  Tap the "))
            {
                Device.PressDialogButton("positive");
            }
        }

        private static void LineDiscount(string menuItem, string keys)
        {
            // Opens the discount menu of the open line, picks the amount or percentage item named
            // by menuItem, then enters the value on the numpad.
            Device.Tap("discount");
            Device.ChooseMenu(menuItem);
            AppHost.Numpad(keys);
        }

        private static void Drawer(int row, string keys)
        {
            // The home menu item opens the sale's drawer; row is the position in the drawer list,
            // 0 for the first row.
            Device.ChooseMenu("home");
            Device.PickRow("drawer", row);
            AppHost.Numpad(keys);
        }
    }
}
