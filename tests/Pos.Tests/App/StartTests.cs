using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content;
using Xunit;

namespace Pos.Tests.App
{
    // J01-J02: the splash creates the database and opens login; login replicates, then the licence stand-in refuses.
    [Collection("LocalDatabase")]
    public class StartTests
    {
        [Fact]
        public void SplashCreatesTheDatabaseThenLoginReplicatesWithProgressAndTheLicenceRefuses()
        {
            using (var app = new AppHost())
            {
                // Screens seen while the app runs, taken on the UI thread every 20 ms
                var seen = new List<string>();
                // Screens are read inside the broadcast receiver, so app.Screen is not read from
                // the timer thread.
                var probe = new Probe(() => seen.Add(app.Screen));
                // The timer starts at once and stops being used when Start returns, so only the
                // screens shown during start-up are collected.
                using (new Timer(_ => probe.Post(), null, 0, 20))
                {
                    app.Start();
                }
                Assert.True(File.Exists(Path.Combine(app.Folder, "MelriVikMobilePos.db3")));
                Assert.Contains(seen, s => s.Contains("== PosSplashActivity"));
                // Progress is only checked in the screens collected while Start ran.
                Assert.Contains(seen, s => s.Contains("== LoginActivity") && s.Contains("Replicating data..."));
                // Once the licence is refused, login stays disabled.
                Assert.Contains("#LoginButton \"Log in\" (disabled)", app.Screen);
                Assert.Contains("No valid licence.", app.Screen);
            }
        }

        private sealed class Probe : BroadcastReceiver
        {
            private readonly Application context = new Application();
            private readonly System.Action take;

            public Probe(System.Action take)
            {
                this.take = take;
            }

            public void Post()
            {
                // Again each time: the host drops the receivers when the app starts
                context.UnregisterReceiver(this);
                // The receiver is registered again before every broadcast, so each broadcast still
                // reaches it.
                context.RegisterReceiver(this, Filter());
                context.SendBroadcast(new Intent("probe"));
            }

            public override void OnReceive(Context context, Intent intent)
            {
                take();
            }

            private static IntentFilter Filter()
            {
                var filter = new IntentFilter();
                filter.AddAction("probe");
                return filter;
            }
        }
    }
}
