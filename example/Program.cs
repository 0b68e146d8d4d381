// The start: the Android host stand-in runs the real app as a device would. It launches the MainLauncher
// activity (PosSplashActivity), then reads one device command a line from standard input and prints the
// screen after each:
//   screen | tap ID | type ID TEXT | menu ID | back | dialog positive|negative|N | row LISTID N | swipe ID left|right
//   | scan BARCODE | quit
// (a final \n in TEXT presses the keyboard's action key).
using System;
using System.IO;
using Android.App;
using Presentation.Activities.Base;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int at = Array.IndexOf(args, "--data");
            if (at < 0 || at + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- --data DIR");
                return 2;
            }
            string data = Path.GetFullPath(args[at + 1]);
            Directory.CreateDirectory(data);
            // On Android the app's personal folder is its data folder.
            Environment.SetEnvironmentVariable("HOME", data);
            string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
            // The hardware scanner's DataWedge profile, as set up on the store's devices.
            Device.ScannerAction = "MelriVik.Moto.TC55";
            Device.ScannerExtra = "com.motorolasolutions.emdk.datawedge.data_string";

            Run(() => Device.Start(data, resources, typeof(Presentation.Resource), typeof(PosApplication), typeof(PosSplashActivity)));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                Run(() => Execute(words));
            }
            return 0;
        }

        private static void Execute(string[] words)
        {
            string argument = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "screen":
                    Device.RunUntilIdle();
                    break;
                case "tap":
                    Device.Tap(argument);
                    break;
                case "type":
                    Device.TypeText(argument, (words.Length > 2 ? words[2] : string.Empty).Replace("\\n", "\n"));
                    break;
                case "menu":
                    Device.ChooseMenu(argument);
                    break;
                case "back":
                    Device.Back();
                    break;
                case "dialog":
                    Device.PressDialogButton(argument);
                    break;
                case "row":
                    Device.PickRow(argument, int.Parse(words[2]));
                    break;
                case "swipe":
                    Device.Swipe(argument, words.Length > 2 ? words[2] : null);
                    break;
                case "scan":
                    Device.Scan(argument);
                    break;
                default:
                    throw new ArgumentException("unknown command: " + words[0]);
            }
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.WriteLine("! " + ex.Message);
            }
            Console.Write(Device.Screen());
            Console.WriteLine();
        }
    }
}
