/*
 * Checks the settings screen: general server settings being kept and used, the ping button,
 * clearing the database followed by replication, and a payment device being set up, tested and
 * kept across a restart. Items counts Item rows straight from SQLite to see whether replication
 * filled the database. Expect checks a dialog's text and closes it with the positive button, so
 * each call assumes a dialog is open.
 */
using Android.App;
using Infrastructure.ExternalAccessory.Verifone.Point;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using Presentation.Utils;
using Xunit;
using BaseDecimalUtils = MelriVik.Omni.Domain.DataModel.Base.Utils.DecimalUtils;
using DecimalUtils = Presentation.Utils.Utils.DecimalUtils;

namespace Pos.Tests.App
{
    [Collection("LocalDatabase")]
    public class SettingsTests
    {
        private static int Items()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Counts rows in the Item table straight from SQLite, without going through a
                // repository.
                return db.ExecuteScalar<int>("select count(*) from Item");
            }
        }

        private static void Expect(AppHost app, string text)
        {
            Assert.Contains(text, app.Screen);
            Device.PressDialogButton("positive");
        }

        [Fact]
        public void GeneralSettingsAreKeptAndUsedPingAnswersAndClearingTheDatabaseReplicatesAgain()
        {
            using (var app = new AppHost())
            {
                app.Start();
                Device.ChooseMenu("Settings");
                // The server address points at port 1, so the ping gets a refused connection.
                Device.TypeText("url", "http://127.0.0.1:1");
                Device.TypeText("batchSize", "4");
                Device.TypeText("timeout", "15");
                Device.TypeText("updateFrequency", "30");
                Device.PickRow("settingsDecimalFormatSpinner", 0);
                Device.Tap("settingsPingServerButton");
                Expect(app, "Connection refused");
                Device.Back();
                // Leaving settings after the server settings changed asks whether to clear the
                // database; confirming leads to login.
                Expect(app, "The server settings changed. Clear the database?");
                // The login screen replicates from the new address, which is down
                Expect(app, "Replication failed.");
                // No items are left: the database was cleared and replication failed.
                Assert.Equal(0, Items());

                Device.ChooseMenu("Settings");
                Assert.Contains("#batchSize \"4\"", app.Screen);
                Assert.Contains("#timeout \"15\"", app.Screen);
                Assert.Contains("#updateFrequency \"30\"", app.Screen);
                // Spinner row 0 is the decimal comma format, and it is read back through the app's
                // own settings.
                Assert.Equal(BaseDecimalUtils.DecimalFormat.DecimalComma, DecimalUtils.GetDecimalFormat(new Application()));
                // Points the url back at the test server so the ping and replication succeed.
                Device.TypeText("url", app.Url);
                Device.Tap("settingsPingServerButton");
                Expect(app, "Omni service stand-in: store S0001");
                Device.Tap("clearDb");
                Device.Back();
                Assert.Contains("== LoginActivity", app.Screen);
                // Clearing the database and leaving settings goes to login, where replication
                // loads 10 items.
                Assert.Equal(10, Items());
            }
        }

        [Fact]
        public void PaymentDeviceIsRegisteredTestedUnregisteredAndItsAddressKeptAcrossRestarts()
        {
            using (var app = new AppHost())
            {
                app.Start();
                Device.ChooseMenu("Settings");
                // Tab 1 holds the payment device settings; row 2 of the type spinner is Verifone
                // Point.
                Device.PickRow("SettingTabLayout", 1);
                Device.PickRow("externalAccessoryTypeSpinner", 2);
                // The settings' VerifonePoint is the manager's VerifonePointDevice: the terminal is set up
                Assert.IsType<EFT>(AppData.ExternalAccessoryManager.Eft);
                Device.TypeText("ipAddress", "127.0.0.1");
                Device.TypeText("port", "9001");
                Device.TypeText("secondaryPort", "9002");
                Device.Tap("test");
                // The test fails before registering, succeeds once registered, and fails again
                // after unregistering.
                Expect(app, "Could not connect to the device.");
                Device.Tap("register");
                Expect(app, "The device is registered.");
                Device.Tap("test");
                Expect(app, "The device is connected.");
                Device.Tap("unregister");
                Expect(app, "The device is unregistered.");
                Device.Tap("test");
                Expect(app, "Could not connect to the device.");
                Device.Back();

                // Starting the app again reloads the settings, so the type and the address fields
                // must be read back from storage.
                app.Start();
                Device.ChooseMenu("Settings");
                Device.PickRow("SettingTabLayout", 1);
                Assert.Contains("#externalAccessoryTypeSpinner \"Verifone Point\"", app.Screen);
                Assert.Contains("#ipAddress \"127.0.0.1\"", app.Screen);
                Assert.Contains("#port \"9001\"", app.Screen);
                Assert.Contains("#secondaryPort \"9002\"", app.Screen);
            }
        }
    }
}
