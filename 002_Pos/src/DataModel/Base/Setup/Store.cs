/*
 * A store's id and its currency.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public class Store
    {
        public string Id { get; set; }
        public Currency Currency { get; set; }
    }
}
