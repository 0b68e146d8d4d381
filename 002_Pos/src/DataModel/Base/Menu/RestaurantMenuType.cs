/*
 * Menu type record; the constructor sets only Id, and StoreId and CodeOnPos are set afterwards.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Menu
{
    public class RestaurantMenuType
    {
        public RestaurantMenuType(string id)
        {
            Id = id;
        }

        public string Id { get; set; }
        public string StoreId { get; set; }
        public string CodeOnPos { get; set; }
    }
}
