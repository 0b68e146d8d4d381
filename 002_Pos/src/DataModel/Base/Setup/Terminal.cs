/*
 * A terminal with its store, staff, DefaultHospType, auto log-off minutes and terminal type
 * number.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public class Terminal
    {
        public string Id { get; set; }
        public Store Store { get; set; }
        public Staff Staff { get; set; }
        public string DefaultHospType { get; set; }
        public int AutoLogOffAfterMin { get; set; }
        public int TerminalType { get; set; }
    }
}
