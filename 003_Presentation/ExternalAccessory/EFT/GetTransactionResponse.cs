/*
 * A queried earlier payment, with its sale or void type and whether it was settled.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public class GetTransactionResponse : PaymentResponse
    {
        public PaymentTransactionType TransactionType { get; set; }
        public bool Settled { get; set; }
    }
}
