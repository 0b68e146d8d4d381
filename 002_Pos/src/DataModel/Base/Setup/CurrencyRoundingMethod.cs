/*
 * Rounding choices; Money.RoundToUnit treats anything but up or down as nearest.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public enum CurrencyRoundingMethod
    {
        RoundNearest,
        RoundUp,
        RoundDown
    }
}
