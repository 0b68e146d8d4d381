namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplHospStatusSetLine
    {
        public string SetId { get; set; }
        public string StatusId { get; set; }
    }
}
