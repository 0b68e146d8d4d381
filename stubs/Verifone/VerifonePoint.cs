// Stand-in for the Verifone Point payment terminal library: the terminal's network address, kept by the
// library for as long as the app runs (the app makes a new EAManagement each time it is set up).
namespace Infrastructure.ExternalAccessory.Verifone.Point
{
    public class VerifonePoint
    {
        public string IPAddress { get; set; } = string.Empty;
        public int MainPort { get; set; }
        public int SecondaryPort { get; set; }
    }
}
