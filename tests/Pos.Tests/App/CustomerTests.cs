/*
 * Drives the app through the customer and loyalty-member screens, with each test on a fresh
 * AppHost that starts the app, logs staff in and opens the sale screen's menu. Steps act on views
 * by id, and a trailing "\n" in typed text submits it like the Enter key. Assertions read the
 * rendered screen text, where "#id" precedes a view's text and "(n rows)" gives a list's size, and
 * they check AppData.Transaction for what the sale holds. Order matters within a test: a member or
 * customer must be on the sale before the screens that show or remove it.
 */
using Android.App;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.LoyaltyContacts;
using Presentation.Utils;
using Xunit;

namespace Pos.Tests.App
{
    // J37-J39: customers and loyalty members on the sale, from the sale screen's person icon
    [Collection("LocalDatabase")]
    public class CustomerTests
    {
        [Fact]
        public void CustomerFoundByPhoneAttachedViewedAndRemoved()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                // Tab 1 is the second tab of the search screen, and the test relies on spinner row
                // 2 being the phone search.
                Device.PickRow("LoyaltyOrCustomerScreenTabLayout", 1);
                Device.PickRow("spinner", 2);
                Device.TypeText("textToSearch", "555-0303\n");
                Assert.Contains("(1 rows)", app.Screen);
                // Picking the single match attaches the customer and returns to the sale screen in
                // one step.
                Device.PickRow("list", 0);
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.Contains("#RetailPosLoyaltyContactItemTitle \"Carl Dahl\"", app.Screen);

                // No item is on the sale, so row 0 of its list is the attached customer, and
                // picking it opens the customer's details.
                Device.PickRow("fragment_retail_pos_recyclerview", 0);
                Assert.Contains("== CustomerActivity: Customer", app.Screen);
                // The address parts are joined by newlines, so the expected text carries escaped
                // "\n" between them.
                Assert.Contains("#address \"Hill Lane 3\\n105\\nShelbyville\"", app.Screen);
                Assert.Contains("#phone \"555-0303\"", app.Screen);

                // Removing the customer empties the sale's list and clears the transaction's
                // customer, which is checked both on screen and in AppData.
                Device.Tap("logoutCustomerButton");
                Assert.Contains("(0 rows)", app.Screen);
                Assert.Null(AppData.Transaction.Customer);
            }
        }

        [Fact]
        public void MemberFoundByNameAndAttached()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                // Row 2 is the name search, and the lower-case "holm" still matches, so matching
                // ignores case on the typed part.
                Device.PickRow("LoyaltyContactSearchType", 2);
                Device.TypeText("LoyaltyContactSearchView", "holm\n");
                Assert.Contains("#LoyaltyContactSearchItemTitle \"Olof Holm\"", app.Screen);
                // The detail expected for row 0 has a different name from the title asserted
                // above, so these assertions depend on the order of the matches.
                Device.PickRow("LoyaltyContactSearchList", 0);
                Assert.Contains("#LoyaltyContactDetailName \"Tom Holm\"", app.Screen);
                // The later sale test starts from this 2,500 balance.
                Assert.Contains("#LoyaltyContactDetailPoints \"2,500 points\"", app.Screen);

                Device.Tap("LoyaltyContactDetailAddToTransaction");
                Assert.Contains("#RetailPosLoyaltyContactItemTitle \"Tom Holm\"", app.Screen);
                Assert.Equal("10001", AppData.Transaction.LoyaltyContact.Card.Id);
            }
        }

        [Fact]
        public void MemberCardSelectsCouponsAndRemovesTheMember()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                // No search type is picked, so the default search must accept a card id.
                Device.TypeText("LoyaltyContactSearchView", "10001\n");
                Device.PickRow("LoyaltyContactSearchList", 0);
                Device.Tap("LoyaltyContactDetailAddToTransaction");

                // With the member as the sale's only row, picking it reopens the member's details,
                // whose button now removes instead of adds.
                Device.PickRow("fragment_retail_pos_recyclerview", 0);
                Assert.Contains("Birthday gift: free espresso cup", app.Screen);
                Assert.Contains("\"Remove from transaction\"", app.Screen);
                // Row 2 of the offers list is the coupon; selecting it marks it used, and the sale
                // screen then counts one coupon.
                Device.PickRow("LoyaltyContactOfferAndCouponList", 2);
                Assert.Contains("Used in this sale", app.Screen);
                Device.Back();
                Assert.Contains("#RetailPosLoyaltyContactItemCoupons \"1 coupons\"", app.Screen);

                // With a member already on the sale, this menu entry leads to that member's
                // details, and the same button removes the member and returns to the sale screen.
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                Device.Tap("LoyaltyContactDetailAddToTransaction");
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.DoesNotContain("Tom Holm", app.Screen);
                Assert.Null(AppData.Transaction.LoyaltyContact);
            }
        }

        // Coffee beans (8.90, double points) and an espresso cup that Tom's selected coupon makes free
        [Fact]
        public void SelectedCouponAndMemberOffersLowerTheTotalAndDoubleThePoints()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Device.Scan("5701234000018");
                // The camera scan takes a QR text in the reader's CONTACT form, which opens the
                // member by card id with no search.
                Device.ChooseMenu("menu_scan_barcode");
                Device.Scan("CONTACT|10001");
                Device.PickRow("LoyaltyContactOfferAndCouponList", 2);
                Device.Tap("LoyaltyContactDetailAddToTransaction");
                Device.Tap("PosTotalPay");
                // Only the beans remain to pay, because the selected coupon makes the cup free.
                Assert.Contains("#balance \"8.90 €\"", app.Screen);
                Device.Tap("payCashButton");
                // An empty key string taps only Done, accepting the proposed amount, which is the
                // balance.
                AppHost.Numpad("");
                Device.PressDialogButton("negative");
                Device.PressDialogButton("negative");
                // 2678 is the 2,500 shown earlier plus 178 earned on this 8.90 sale; the balance
                // is read back by card id.
                Assert.Equal(2678, new LoyaltyContactRepository().ContactGetByCardId("10001").Account.PointBalance);
            }
        }

        [Fact]
        public void NewMemberIsCreatedAndFindsItsSaleInTheHistory()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                Device.ChooseMenu("MenuViewCreateLoyaltyContact");
                Device.TypeText("loyaltycontactcreate_username", "tom");
                Device.TypeText("loyaltycontactcreate_email", "nina@example.com");
                Device.TypeText("loyaltycontactcreate_password", "pw1");
                Device.TypeText("loyaltycontactcreate_confirm_password", "pw2");
                // The Enter typed on the first name submits the form, and the mismatched
                // confirmation is reported before the taken user name.
                Device.TypeText("loyaltycontactcreate_first_name", "Nina\n");
                Assert.Contains("The passwords do not match.", app.Screen);
                Device.PressDialogButton("positive");
                Device.TypeText("loyaltycontactcreate_confirm_password", "pw1");
                Device.Tap("loyaltycontactcreate_button");
                // After this dialog is closed, the create form stays open with its other fields
                // kept, so only the user name is retyped.
                Assert.Contains("The user name is empty or taken: tom", app.Screen);
                Device.PressDialogButton("positive");
                Assert.Contains("== LoyaltyContactCreateActivity: Create member", app.Screen);
                Device.TypeText("loyaltycontactcreate_username", "nina");
                Device.Tap("loyaltycontactcreate_button");
                Assert.Contains("#LoyaltyContactDetailName \"Nina\"", app.Screen);
                // A newly created member has no sales in its history.
                Assert.Contains("#LoyaltyContactTransactionList (0 rows)", app.Screen);

                Device.Tap("LoyaltyContactDetailAddToTransaction");
                Device.Scan("5701234000001");
                Device.Tap("PosTotalPay");
                Device.Tap("payCashButton");
                // Done alone accepts the proposed cash amount.
                Device.Tap("NumpadDone");
                // The sale is posted; leave the receipt prompts
                for (var i = 0; i < 5 && app.Screen.Contains("[dialog]"); i++)
                {
                    // The loop is capped at five presses, so a dialog that keeps coming back
                    // cannot hold the test.
                    Device.PressDialogButton("positive");
                }

                Device.Tap("btnPosMenu");
                Device.ChooseMenu("menu_pos_loyaltycontact_or_customer");
                // Row 1 is the e-mail search, and the partial "nina@" is enough to find the new
                // member.
                Device.PickRow("LoyaltyContactSearchType", 1);
                Device.TypeText("LoyaltyContactSearchView", "nina@\n");
                Device.PickRow("LoyaltyContactSearchList", 0);
                Assert.Contains("#LoyaltyContactTransactionItemSubtitle \"Coffee beans 500 g\"", app.Screen);
                // The sale earned points, so the history shows no zero-point entry.
                Assert.DoesNotContain("\"0 points\"", app.Screen);
            }
        }
    }
}
