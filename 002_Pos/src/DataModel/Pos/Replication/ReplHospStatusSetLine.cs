namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplHospStatusSetLine
    {
        public string SetId { get; set; }
        public string StatusId { get; set; }
        // Colour sets: the status's colour (#RRGGBB)
        public string Color { get; set; }
    }
}
