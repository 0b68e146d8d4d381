// Stand-in for the Verifone Point payment terminal library: the terminal's network address. The library keeps it
// in a file in the app's data folder, so it is kept across restarts.
using System;
using System.IO;

namespace Infrastructure.ExternalAccessory.Verifone.Point
{
    public class VerifonePoint
    {
        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "VerifonePoint.txt");

        private string ipAddress = string.Empty;
        private int mainPort;
        private int secondaryPort;

        public VerifonePoint()
        {
            if (File.Exists(FilePath))
            {
                string[] lines = File.ReadAllLines(FilePath);
                ipAddress = lines[0];
                int.TryParse(lines[1], out mainPort);
                int.TryParse(lines[2], out secondaryPort);
            }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; Save(); }
        }

        public int MainPort
        {
            get { return mainPort; }
            set { mainPort = value; Save(); }
        }

        public int SecondaryPort
        {
            get { return secondaryPort; }
            set { secondaryPort = value; Save(); }
        }

        private void Save()
        {
            File.WriteAllLines(FilePath, new[] { ipAddress, mainPort.ToString(), secondaryPort.ToString() });
        }
    }
}
