/*
 * Outcome of authorizing a payment; Unknown is first and so is the default value.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Payments
{
    public enum AuthorizationStatus
    {
        Unknown,
        Authorized,
        Rejected
    }
}
