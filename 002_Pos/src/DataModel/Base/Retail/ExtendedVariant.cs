/*
 * Pairs an item with a value for one numbered variant dimension.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class ExtendedVariant
    {
        public string ItemId { get; set; }
        public int Dimension { get; set; }
        public string Value { get; set; }
    }
}
