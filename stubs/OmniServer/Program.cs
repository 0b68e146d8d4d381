// Stands in for the back-office Omni web service. Start: dotnet run --project stubs/OmniServer -- --port 8090 [--data FILE]
using System;
using System.Threading;

namespace OmniServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = 8090;
            string dataFile = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data")
                {
                    dataFile = args[i + 1];
                }
            }
            using (var server = new Server(port, dataFile))
            {
                server.Start();
                Console.WriteLine("Omni service stand-in listening on http://127.0.0.1:{0}/", port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
