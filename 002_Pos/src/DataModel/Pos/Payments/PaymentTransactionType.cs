/*
 * Kind of payment operation; PayableTransaction leaves Void payments out of its payment total.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Payments
{
    public enum PaymentTransactionType
    {
        Sale,
        Void,
        Refund
    }
}
