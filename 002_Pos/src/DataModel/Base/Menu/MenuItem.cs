/*
 * An Item that also carries a RestaurantMenuType.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Base.Menu
{
    public class MenuItem : Item
    {
        public RestaurantMenuType MenuType { get; set; }
    }
}
