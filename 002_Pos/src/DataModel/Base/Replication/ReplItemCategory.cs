/*
 * Replicated item category record: an id and its description.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplItemCategory
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }
}
