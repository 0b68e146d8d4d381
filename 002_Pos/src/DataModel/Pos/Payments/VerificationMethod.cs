/*
 * Names no members, so a VerificationMethod value is 0 unless it is set from a cast number.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Payments
{
    public enum VerificationMethod
    {
    }
}
