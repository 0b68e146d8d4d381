/*
 * One system setting as an id with its value, both held as strings.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplSystemSetting
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
