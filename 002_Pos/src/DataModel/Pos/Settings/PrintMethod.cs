/*
 * How to print; Object is its only member and so also the default value.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public enum PrintMethod
    {
        Object
    }
}
