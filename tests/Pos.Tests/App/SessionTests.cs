/*
 * Tests what happens after login: the log-off confirmation, scanner input reaching the open sale,
 * and the two app-wide timers for automatic log-off and replication. The timer tests take the
 * running PosApplication's System.Timers.Timer by reflection and check the interval the
 * preferences gave it. Elapse then makes the timer fire once, at once, instead of waiting. The
 * replication test compares the ReplicationStatus table's newest LastUpdated before and after.
 */
using System.Linq;
using System.Reflection;
using Android.App;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using Presentation.Activities.Base;
using Xunit;
using Timer = System.Timers.Timer;

namespace Pos.Tests.App
{
    // J05-J07, J09: the session after login, behind the licence check
    [Collection("LocalDatabase")]
    public class SessionTests
    {
        [Fact]
        public void LogOffFromHomeAfterConfirmation()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.ChooseMenu("home");
                Assert.Contains("Log off and end the shift?", app.Screen);
                Device.PressDialogButton("positive");
                Assert.Contains("== LoginActivity", app.Screen);
                // Logging off returns to login with the user name field emptied.
                Assert.Contains("#UserName \"\"", app.Screen);
            }
        }

        [Fact]
        public void ScannerBroadcastAddsTheItemToTheSaleShown()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Assert.Contains("#RetailPosScreenItemName \"Coffee beans 500 g\"", app.Screen);
            }
        }

        [Fact]
        public void AutoLogOffSavesTheOpenSaleAndReturnsToLogin()
        {
            using (var app = new AppHost())
            {
                // The preference is set before Start, so the app reads it when it starts.
                app.Preferences("TerminalId=P0033");
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Assert.Contains("Coffee beans 500 g", app.Screen);
                // Nothing is saved as unfinished while the sale is open.
                Assert.Null(new TransactionRepository().GetFirstUnfinishedTransaction());
                var timer = AppTimer("autoLogoffTimer");
                // 5 minutes in milliseconds.
                Assert.Equal(5 * 60000, timer.Interval);
                Elapse(timer);
                // WaitFor is used because the timer fires on another thread.
                Assert.True(app.WaitFor("== LoginActivity"));
                // The log-off saved the open sale as unfinished, with the scanned item (id 40000)
                // as its one line.
                Assert.Equal("40000", new TransactionRepository().GetFirstUnfinishedTransaction().SaleLines.Single().Item.Id);
            }
        }

        [Fact]
        public void ReplicationTimerReplicatesAgain()
        {
            using (var app = new AppHost())
            {
                app.Preferences("UpdateFrequency=30");
                app.Start();
                var timer = AppTimer("replicationTimer");
                // An update frequency of 30 minutes becomes 30 × 60000 ms.
                Assert.Equal(30 * 60000, timer.Interval);
                var first = LastReplicated();
                Elapse(timer);
                // Polls at most 100 × 50 ms, about 5 seconds, for replication to finish.
                for (var i = 0; i < 100 && LastReplicated() <= first; i++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                Assert.True(LastReplicated() > first);
            }
        }

        // The running app's timer; time is driven by making it elapse once, now.
        private static Timer AppTimer(string name)
        {
            // Reads Device's private static Application property and PosApplication's private
            // field by name, so renaming either makes this throw.
            var application = typeof(Device).GetProperty("Application", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return (Timer)typeof(PosApplication).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(application);
        }

        private static void Elapse(Timer timer)
        {
            // A disabled timer would never fire, so it must already be running.
            Assert.True(timer.Enabled);
            timer.AutoReset = false;
            // AutoReset off makes it fire only once; on an enabled System.Timers.Timer, setting
            // Interval restarts the count, so it fires about 1 ms later.
            timer.Interval = 1;
        }

        private static System.DateTime LastReplicated()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var tables = db.Table<ReplicationStatus>().ToList();
                // Returns MinValue while any table is still updating, so a replication in progress
                // never counts as newer than the first reading.
                return tables.Any(x => x.Updating) ? System.DateTime.MinValue : tables.Max(x => x.LastUpdated);
            }
        }
    }
}
