/*
 * Carries the actual inventory quantity reported for one store.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Requests
{
    public class InventoryResponse
    {
        public string StoreId { get; set; }
        public decimal QtyActualInventory { get; set; }
    }
}
