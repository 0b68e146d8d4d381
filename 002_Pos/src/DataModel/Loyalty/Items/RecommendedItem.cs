/*
 * Names a recommended item by its id alone.
 */
namespace MelriVik.Omni.Domain.DataModel.Loyalty.Items
{
    public class RecommendedItem
    {
        public string Id { get; set; }
    }
}
