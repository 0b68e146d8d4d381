/*
 * Covers startup and login. The tests check that settings are shown only on the first run, that
 * replication fails when the service is down, that right and wrong passwords behave as expected,
 * that an unknown terminal cannot log in, and that hand-over to the inventory app works. In the
 * hand-over, the inventory app can start the POS already logged in. Tests whose subject comes
 * after login call Start twice, for the reason given in the class comment.
 */
using Android.App;
using Android.Content;
using Presentation.Activities.Base;
using Xunit;

namespace Pos.Tests.App
{
    // J02-J04. Tries of what comes after login begin behind the licence check: the app is started a second time
    // in the same process, after the first start has replicated (the check runs once per process).
    [Collection("LocalDatabase")]
    public class LoginTests
    {
        [Fact]
        public void FirstRunOpensSettingsOnce()
        {
            // With settingsShown false the host acts as a first run, so the settings screen opens
            // before login.
            using (var app = new AppHost(settingsShown: false))
            {
                app.Start();
                Assert.Contains("== SettingsActivity", app.Screen);
                Device.Back();
                Assert.Contains("== LoginActivity", app.Screen);
                // The second start goes straight to login, so leaving settings once marks them as
                // shown.
                app.Start();
                Assert.Contains("== LoginActivity", app.Screen);
            }
        }

        [Fact]
        public void ServiceDownShowsReplicationFailed()
        {
            using (var app = new AppHost())
            {
                // Disposing the server before start makes every replication call fail.
                app.Server.Dispose();
                app.Start();
                Assert.Contains("Replication failed.", app.Screen);
            }
        }

        [Fact]
        public void RightPasswordOpensHomeWrongShowsItsMessage()
        {
            using (var app = new AppHost())
            {
                app.Start();
                app.Start();
                Device.TypeText("UserName", "101");
                // The trailing newline submits the form the same way the login button does.
                Device.TypeText("Password", "9999\n");
                Assert.Contains("The staff id or the password is wrong.", app.Screen);
                Device.PressDialogButton("positive");
                // The staff id is kept after the error dialog, so only the password is typed
                // again.
                Device.TypeText("Password", "1234");
                Device.Tap("LoginButton");
                Assert.Contains("== RetailHomeActivity", app.Screen);
            }
        }

        [Fact]
        public void UnknownTerminalCannotLogIn()
        {
            using (var app = new AppHost())
            {
                app.Start();
                // The terminal id is changed after the first start has replicated. The second
                // start then runs with a terminal the service does not know.
                app.Preferences("TerminalId=P9999");
                app.Start();
                Device.TypeText("UserName", "101");
                Device.TypeText("Password", "1234");
                Device.Tap("LoginButton");
                Assert.Contains("Replication is not complete, so login is not possible.", app.Screen);
            }
        }

        [Fact]
        public void NoHandOverItemWithoutTheInventoryApp()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Assert.Contains("== RetailHomeActivity", app.Screen);
                // The hand-over item stays hidden while the inventory package is not installed.
                Assert.DoesNotContain("logoffMenuItem", app.Screen);
            }
        }

        [Fact]
        public void HandOverToInventoryAndBackWithoutSecondLogin()
        {
            using (var app = new AppHost())
            {
                app.Start();
                Assert.DoesNotContain("MenuInventoryId", app.Screen);
                // Once the inventory package is installed, a restart shows its menu entry on the
                // login screen.
                Device.InstalledPackages.Add("melrivik.omni.inventory.android");
                app.Start();
                Assert.Contains("MenuInventoryId", app.Screen);
                Device.TypeText("UserName", "101");
                Device.TypeText("Password", "1234\n");
                Device.ChooseMenu("logoffMenuItem");
                Assert.Contains("the app is closed", app.Screen);
                // The hand-over intent passes the password, so the inventory app can log in
                // without asking.
                Assert.Equal("1234", Device.LastExternalIntent.Extras.GetString("Password", null));
                // The inventory app starts the POS with the staff it had
                new Application().StartActivity(new Intent().SetClass(null, typeof(PosSplashActivity))
                    .PutExtra("DoLogin", true).PutExtra("StaffId", "101").PutExtra("Password", "1234"));
                // The DoLogin, StaffId and Password extras let the splash screen log in and open
                // home without showing the login screen. The test waits for this because the
                // activity starts asynchronously.
                Assert.True(app.WaitFor("== RetailHomeActivity"));
            }
        }
    }
}
