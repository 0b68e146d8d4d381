/*
 * Sale, void or refund for print requests, in the same order as PaymentTransactionType.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public enum TenderTransactionType
    {
        Sale,
        Void,
        Refund
    }
}
