/*
 * A status set known only by its id; the action-set and colour-set responses both use this type.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplHospStatusSet
    {
        public string Id { get; set; }
    }
}
