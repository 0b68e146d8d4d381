/*
 * A menu item in the hospitality namespace; it adds nothing to MenuItem.
 */
using MelriVik.Omni.Domain.DataModel.Base.Menu;

namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality.Menu
{
    public class HospItem : MenuItem
    {
    }
}
