/*
 * A unit of measure id with its description.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class UnitOfMeasure
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }
}
