using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Android.App;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using OmniServer;
using Plugin.Settings;
using Presentation.Activities.Base;
using Presentation.Utils;

namespace Pos.Tests.App
{
    // The app on the Android host stand-in as on a fresh device: the service stand-in on a free port, the app's data
    // folder (HOME, preferences, database, settings) in a temp folder, the settings pointing at the service.
    // Tests using it belong to the "LocalDatabase" collection: the host and the app's state are process-wide.
    public sealed class AppHost : IDisposable
    {
        /// <summary>
        /// Read before the constructor points HOME at Folder, so Dispose puts back the runner's own
        /// value.
        /// </summary>
        private readonly string home = Environment.GetEnvironmentVariable("HOME");

        public AppHost(bool settingsShown = true)
        {
            // The test runner holds pool threads, and the login screen's 500 ms status poll keeps the pool from
            // seeing the starvation: have workers ready, as in the app's own process.
            ThreadPool.SetMinThreads(16, 16);
            // Port 0 lets the system pick a free port; the probe is stopped so that Server can
            // bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Server(port);
            Server.Start();
            Url = "http://127.0.0.1:" + port;
            // Made here so that Preferences can append to the file before Start; AppendAllLines
            // needs the folder to exist.
            Directory.CreateDirectory(Path.Combine(Folder, "shared_prefs"));
            Environment.SetEnvironmentVariable("HOME", Folder);
            // These are process-wide statics, so each is set again for every test, or the previous
            // test's database, settings and sale would carry over.
            SqliteHelper.DatabaseFilePath = Path.Combine(Folder, "MelriVikMobilePos.db3");
            CrossSettings.SettingsFolder = Folder;
            // Drops the settings read from the previous test's folder, so the next use reads
            // SettingsFolder again.
            CrossSettings.Reset();
            AppData.InitialReplicationDone = false;
            AppData.Terminal = null;
            AppData.Transaction = null;
            // Screens of an earlier test in this process still listen to the scanner (a new process would not)
            typeof(AppData).GetField("barcodeScanned", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Device.InstalledPackages.Clear();
            // As the settings screen leaves them
            Preferences("Url=" + Uri.EscapeDataString(Url), "StoreId=S0001", "TerminalId=P0032", "SettingsAreShown=" + (settingsShown ? "true" : "false"));
        }

        /// <summary>
        /// The initializer runs before the constructor body, so Folder is already set when the
        /// constructor uses it.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "pos-app-" + Guid.NewGuid().ToString("N"));

        public Server Server { get; }

        public string Url { get; }

        public string Screen => Device.Screen();

        // Adds lines (key=value) to the app's preferences file, before Start.
        public void Preferences(params string[] lines)
        {
            File.AppendAllLines(Path.Combine(Folder, "shared_prefs", "PosPreferences.txt"), lines);
        }

        // Launches the app as Android launches its MainLauncher activity, and runs it until idle.
        public void Start()
        {
            Device.ScannerAction = "MelriVik.Moto.TC55";
            Device.ScannerExtra = "com.motorolasolutions.emdk.datawedge.data_string";
            Device.Start(Folder, Path.Combine(AppContext.BaseDirectory, "Resources"), typeof(Presentation.Resource), typeof(PosApplication), typeof(PosSplashActivity));
        }

        // Behind the licence check: starts the app a second time in this process, after the first start has
        // replicated (the check runs once per process), and logs staff 101 in.
        public void StartAndLogIn()
        {
            Start();
            Start();
            Device.TypeText("UserName", "101");
            Device.TypeText("Password", "1234\n");
        }

        // Runs the app until the screen holds the text (work started off the UI thread, e.g. by a timer), or 10 s pass.
        public bool WaitFor(string text)
        {
            // 200 rounds of 50 ms give the 10 s.
            for (var i = 0; i < 200 && !Screen.Contains(text); i++)
            {
                Thread.Sleep(50);
                Device.RunUntilIdle();
            }
            return Screen.Contains(text);
        }

        public void Dispose()
        {
            Server.Dispose();
            Environment.SetEnvironmentVariable("HOME", home);
            try
            {
                // If a file in the folder is still held open, the temp folder is left behind
                // rather than failing the test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        // On the numpad: the keys typed over the value proposed, then Done
        public static void Numpad(string keys)
        {
            // Keys must be digits or '.'; any other character falls outside names and throws. An
            // empty string taps only Done, which keeps the proposed value.
            var names = new[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
            foreach (var key in keys)
            {
                Device.Tap(key == '.' ? "NumpadDot" : "Numpad" + names[key - '0']);
            }
            Device.Tap("NumpadDone");
        }
    }
}
