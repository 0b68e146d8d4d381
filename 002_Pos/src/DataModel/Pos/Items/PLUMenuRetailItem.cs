/*
 * Places a retail item at an index on a numbered PLU page, the element type that ReplPluResponse
 * is declared over.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Items
{
    public class PLUMenuRetailItem
    {
        public int PageId { get; set; }
        public int PageIndex { get; set; }
        public RetailItem Item { get; set; }
    }
}
