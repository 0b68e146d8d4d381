using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Infrastructure.Replication;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Utils;
using OmniServer;
using Plugin.Settings;

namespace Pos.Tests.Omni
{
    // The service stand-in on a free port, and a local database replicated from it as at the app's first login.
    // The service address, database file and settings folder are process-wide: each test points them here.
    public class OmniFixture : IDisposable
    {
        public const string StoreId = "S0001";
        public const string TerminalId = "P0032";
        /// <summary>
        /// A new GUID per fixture gives each test class its own database and settings folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pos-omni-" + Guid.NewGuid().ToString("N"));

        public OmniFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Server(port);
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/appjson.svc";
            Directory.CreateDirectory(folder);
            // Must come before the tables are created and data replicated, so both use this folder
            // and this service address.
            Use();
            DB.CreateTables(Path.Combine(folder, "pos.db3"));
            new Main("").ReplicateAll(StoreId, TerminalId, true, 0);
        }

        public Server Server { get; }
        public string Url { get; }

        public void Use()
        {
            Utils.InitWebService("test-device", Utils.AppType.MobilePOS, Url, 0, "en");
            SqliteHelper.DatabaseFilePath = Path.Combine(folder, "pos.db3");
            CrossSettings.SettingsFolder = folder;
            CrossSettings.Reset();
        }

        // The transaction service on the local repositories, as the app's transaction model builds it
        public static TransactionService NewService()
        {
            return new TransactionService(new TransactionRepository(), new TransactionRepository(), new TerminalRepository(), new UserRepository(),
                new CurrencyRepository(), new TenderTypeRepository(), new ItemRepository());
        }

        // The terminal with staff 101 logged in
        public static Terminal LoggedInTerminal()
        {
            var terminal = new TerminalRepository().GetTerminal(TerminalId);
            // Staff 101 is attached, which the tests later use as the owner of tables and the
            // staff on payments.
            terminal.Staff = new UserRepository().GetUser("101");
            return terminal;
        }

        public void Dispose()
        {
            Server.Dispose();
            // Removes the database and settings along with the folder.
            Directory.Delete(folder, true);
        }
    }
}
