/*
 * A retail item known only by the id it was looked up with; all its other members keep their
 * defaults.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase
{
    public class UnknownRetailItem : RetailItem
    {
        public UnknownRetailItem(string id)
        {
            Id = id;
        }
    }
}
