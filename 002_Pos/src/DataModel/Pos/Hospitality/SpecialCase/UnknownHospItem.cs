/*
 * A hospitality item subtype with no members of its own, so an unknown item is told apart only by
 * its type.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality.Menu;

namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality.SpecialCase
{
    public class UnknownHospItem : HospItem
    {
    }
}
