/*
 * Links a unit of measure id to an item id.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class ItemUnitOfMeasure
    {
        public string Id { get; set; }
        public string ItemId { get; set; }
    }
}
