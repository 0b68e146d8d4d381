/*
 * Integrated aliases EftPayment, so both share the value 1 and compare equal.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.TenderTypes
{
    public enum TenderTypeFunction
    {
        Simple,
        EftPayment,
        Integrated = EftPayment
    }
}
