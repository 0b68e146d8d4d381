/*
 * Drives the home screen through an in-process app host and a simulated device. The tests check
 * four things: a sale left open when auto log-off fires comes back after the next login, line
 * hints show one at a time until reset or cleared, scan lookup reads items and contacts without
 * starting a sale, and a suspended sale can be recalled only once. Each test owns an AppHost in a
 * using block, acts on views by id, and asserts on the text dump in app.Screen. Where the UI
 * cannot reach a state, the tests read private members by reflection or call the service over
 * HTTP.
 */
using System.Net.Http;
using System.Reflection;
using System.Text;
using Android.App;
using Newtonsoft.Json.Linq;
using Presentation.Activities.Base;
using Presentation.Utils;
using Xunit;
using Timer = System.Timers.Timer;

namespace Pos.Tests.App
{
    // J08, J10-J13: the home screen's jobs, behind the licence check
    [Collection("LocalDatabase")]
    public class HomeTests
    {
        [Fact]
        public void SaleKeptAtAutoLogOffComesBackAtTheNextLogin()
        {
            using (var app = new AppHost())
            {
                // The terminal id preference is set before the app starts, so this run uses that
                // terminal rather than the one the host would otherwise use.
                app.Preferences("TerminalId=P0033");
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                // The empty sale before the scan shows that the line seen after the next login
                // comes from the kept sale and not from an earlier one.
                Assert.Contains("#PosTotalItems \"Items: 0\"", app.Screen);
                Device.Scan("5701234000070");
                // The application object is held in a non-public static property of Device, and
                // its auto log-off timer is a private field, so both are read by reflection.
                var application = typeof(Device).GetProperty("Application", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var timer = (Timer)typeof(PosApplication).GetField("autoLogoffTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(application);
                // With AutoReset off and a 1 ms interval, the running timer fires a single time
                // almost at once instead of after the normal idle time.
                timer.AutoReset = false;
                timer.Interval = 1;
                // The timer fires on another thread, so the test waits for the login screen
                // instead of reading the screen right away.
                Assert.True(app.WaitFor("== LoginActivity"));
                Device.TypeText("UserName", "101");
                Device.TypeText("Password", "1234\n");
                // Home re-opens the sale after the service has calculated it: the store discount is in
                Assert.True(app.WaitFor("== RetailPosActivity"));
                Assert.Contains("#RetailPosScreenItemName \"Chocolate bar\"", app.Screen);
                Assert.Contains("#RetailPosScreenItemDiscount \"Discount: 0.22 €\"", app.Screen);
            }
        }

        [Fact]
        public void HintsShowOnceEachUntilReset()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                // The menu item reads "Clear hints" while hints are on, so this shows that hints
                // start enabled.
                Assert.Contains("menuShowHints \"Clear hints\"", app.Screen);
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                // Each time a line is opened, the next unseen hint appears in a fixed order: stock
                // first, then quantity.
                OpenLine();
                Assert.Contains("Tap the stock to see the stock in other stores.", app.Screen);
                Device.PressDialogButton("positive");
                Device.Back();
                OpenLine();
                Assert.Contains("Tap the quantity to change it.", app.Screen);
                Device.PressDialogButton("positive");
                Device.Back();
                OpenLine();
                // The third open shows no dialog because both hints have already been seen.
                Assert.DoesNotContain("[dialog]", app.Screen);
                Device.Back();
                Device.Back();
                // Leaving the sale and then home raises a dialog, and its positive button lets the
                // test reach the menu that holds the reset item.
                Device.PressDialogButton("positive");
                // After the reset, the first hint shows again for the same item.
                Device.ChooseMenu("menuResetHints");
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                OpenLine();
                Assert.Contains("Tap the stock to see the stock in other stores.", app.Screen);
            }
        }

        [Fact]
        public void ClearedHintsStayHidden()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                // On a fresh login this menu item turns hints off, so even the first opened line
                // shows no hint dialog.
                Device.ChooseMenu("menuShowHints");
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                OpenLine();
                Assert.DoesNotContain("[dialog]", app.Screen);
            }
        }

        [Fact]
        public void ScanLookupShowsAnItemAndAContactCardWithoutASale()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnScanLookup");
                Device.Scan("5701234000001");
                Assert.Contains("#price_per_unit \"8.90 € per Piece\"", app.Screen);
                Assert.Contains("#item_stock \"In stock at this store: 40\"", app.Screen);
                Device.Back();
                // The second tab of the lookup screen reads contact cards instead of items.
                Device.PickRow("RetailScanLookupScreenTabLayout", 1);
                Device.Scan("10002");
                Assert.Contains("#LoyaltyContactDetailName \"Sara Lind\"", app.Screen);
                // A null current transaction proves that neither lookup opened a sale.
                Assert.Null(AppData.Transaction);
            }
        }

        [Fact]
        public void SuspendedSaleIsRecalledOnceThenNotFound()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000018");
                Device.ChooseMenu("home");
                // Drawer row 4 suspends the current sale and asks for a name to list it under.
                Device.PickRow("drawer", 4);
                Device.TypeText("EditTextDialogEditText", "Table 4");
                Device.PressDialogButton("positive");
                Device.Tap("btnSuspendedTransactions");
                // Only the start of the title is matched, because the name is followed by more
                // text.
                Assert.Contains("#SuspendedTransactionItemTitle \"Table 4 ", app.Screen);
                Device.PickRow("SuspendedTransactionsList", 0);
                Assert.Contains("== RetailPosActivity", app.Screen);
                Assert.Contains("#RetailPosScreenItemName \"Espresso cup\"", app.Screen);
                // The service's list is empty after the recall, so recalling removes the sale on
                // the service and not only on the device.
                Assert.Equal("[]", Post(app, "SuspendedTransactionsByStoreId", "{\"storeId\": \"S0001\"}").ToString(Newtonsoft.Json.Formatting.None));

                // Another terminal recalls the sale while this one shows it in the list
                Device.ChooseMenu("home");
                Device.PickRow("drawer", 4);
                Device.TypeText("EditTextDialogEditText", "Table 5");
                Device.PressDialogButton("positive");
                Device.Tap("btnSuspendedTransactions");
                // The sale is recalled straight from the service, using the id of the first listed
                // entry, while the device still shows it in its list.
                var id = (string)Post(app, "SuspendedTransactionsByStoreId", "{\"storeId\": \"S0001\"}")[0]["Id"];
                Post(app, "TransactionGetSuspended", "{\"id\": \"" + id + "\"}");
                // Picking the stale row leaves the list screen open and shows a not-found message
                // instead of opening the sale.
                Device.PickRow("SuspendedTransactionsList", 0);
                Assert.Contains("== SuspendedTransactionsActivity", app.Screen);
                Assert.Contains("The suspended sale was not found.", app.Screen);
            }
        }

        /// <summary>
        /// Row 0 is the sale's only line. Opening it shows the line detail, which is where hints
        /// appear.
        /// </summary>
        private static void OpenLine()
        {
            Device.PickRow("fragment_retail_pos_recyclerview", 0);
        }

        /// <summary>
        /// Sends raw JSON to the named service function at app.Url and parses the reply. It blocks
        /// on Result so the test stays synchronous, and it disposes the HttpClient after each call.
        /// </summary>
        private static JToken Post(AppHost app, string function, string json)
        {
            using (var client = new HttpClient())
            {
                var reply = client.PostAsync(app.Url + "/" + function, new StringContent(json, Encoding.UTF8, "application/json")).Result;
                return JToken.Parse(reply.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
