/*
 * A barcode's text and the item, variant and unit of measure it points to.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class Barcode
    {
        public string Id { get; set; }
        public string ItemId { get; set; }
        public string VariantId { get; set; }
        public string UnitOfMeasureId { get; set; }
    }
}
