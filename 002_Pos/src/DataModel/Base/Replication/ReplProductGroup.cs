/*
 * Replicated product group, linked to its item category through ItemCategoryId.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplProductGroup
    {
        public string Id { get; set; }
        public string ItemCategoryId { get; set; }
        public string Description { get; set; }
    }
}
