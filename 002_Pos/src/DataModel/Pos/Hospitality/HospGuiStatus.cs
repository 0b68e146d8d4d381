namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    // A dining-table status as shown: the main status of that id, in the colour (#RRGGBB) its colour set gives it
    public class HospGuiStatus
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
    }
}
