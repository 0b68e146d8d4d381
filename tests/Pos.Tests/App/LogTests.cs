/*
 * Checks the device log. The test registers a payment terminal in settings twice, first with no
 * address and then with one, and checks that the log's second tab lists both events with their
 * levels. It also checks that a row opens a detail dialog, and that the two save menu actions send
 * an e-mail intent. The first intent carries the log file; the second adds the database through a
 * content provider URI. Finally, it checks that clearing the database in settings also empties the
 * log.
 */
using System.IO;
using Android.App;
using Xunit;

namespace Pos.Tests.App
{
    [Collection("LocalDatabase")]
    public class LogTests
    {
        [Fact]
        public void DeviceEventsAreListedByLevelAndTypeSentAndClearedWithTheDatabase()
        {
            using (var app = new AppHost())
            {
                app.Start();
                Device.ChooseMenu("Settings");
                Device.PickRow("SettingTabLayout", 1);
                // Spinner position 2 picks the terminal type whose registration messages are
                // asserted below.
                Device.PickRow("externalAccessoryTypeSpinner", 2);
                // Registering with an empty address fails and writes the error entry expected
                // later.
                Device.TypeText("ipAddress", "");
                Device.Tap("register");
                Device.PressDialogButton("positive");
                Device.TypeText("ipAddress", "127.0.0.1");
                Device.TypeText("port", "9001");
                Device.Tap("register");
                Device.PressDialogButton("positive");
                Device.Back();

                Device.ChooseMenu("Log");
                // The first log tab is empty, so both entries appear only on the second tab.
                Assert.Contains("#recyclerview (0 rows)", app.Screen);
                Device.PickRow("log_tabs", 1);
                // Two rows, one for each register attempt, with information and error levels.
                Assert.Contains("(2 rows)", app.Screen);
                Assert.Matches("\"Information\"\\s+TextView #log_item_message \"Verifone Point registered at 127.0.0.1:9001\"", app.Screen);
                Assert.Matches("\"Error\"\\s+TextView #log_item_message \"Verifone Point: no address to register with\"", app.Screen);
                Device.PickRow("recyclerview", 0);
                Assert.Contains("[dialog]", app.Screen);
                Device.PressDialogButton("positive");

                // Files shared with other apps are expected under the sdcard directory inside the
                // host's folder.
                string sdcard = Path.Combine(app.Folder, "sdcard");
                Device.ChooseMenu("log_save_file");
                // The log is written to a file before it is shared, and the intent attaches that
                // file by path.
                Assert.Contains("act=android.intent.action.SEND typ=message/rfc822", Device.LastExternalIntent.ToString());
                Assert.Contains("android.intent.extra.STREAM=file://" + Path.Combine(sdcard, "android_logs.txt"), Device.LastExternalIntent.ToString());
                Assert.Contains("Verifone Point registered at 127.0.0.1:9001", File.ReadAllText(Path.Combine(sdcard, "android_logs.txt")));
                Device.ChooseMenu("log_save_file_and_database");
                Assert.Contains("act=android.intent.action.SEND_MULTIPLE typ=message/rfc822", Device.LastExternalIntent.ToString());
                // The database is attached through the file provider's cache path instead of a
                // plain file URI.
                Assert.Contains("android.intent.extra.STREAM=[file://" + Path.Combine(sdcard, "android_logs.txt") + ", content://melrivik.omni.pos.android.fileprovider/cache/MelriVikMobilePos.db3]", Device.LastExternalIntent.ToString());
                Assert.Contains("Verifone Point registered at 127.0.0.1:9001", File.ReadAllText(Path.Combine(sdcard, "android_logs.txt")));
                // The database is copied into the cache folder for sharing and is never placed on
                // the sdcard.
                Assert.True(File.Exists(Path.Combine(app.Folder, "cache", "MelriVikMobilePos.db3")));
                Assert.False(File.Exists(Path.Combine(sdcard, "MelriVikMobilePos.db3")));

                Device.Back();
                Device.ChooseMenu("Settings");
                // Clearing the database also removes the log entries, which the empty list below
                // confirms.
                Device.Tap("clearDb");
                Device.Back();
                Device.ChooseMenu("Log");
                Device.PickRow("log_tabs", 1);
                Assert.Contains("#recyclerview (0 rows)", app.Screen);
            }
        }
    }
}
