/*
 * Whether a queried EFT transaction was a sale or a void.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public enum PaymentTransactionType
    {
        Sale,
        Void
    }
}
