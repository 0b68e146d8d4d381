/*
 * An empty class; its instances carry no data.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Menu
{
    public class MobileMenu
    {
    }
}
