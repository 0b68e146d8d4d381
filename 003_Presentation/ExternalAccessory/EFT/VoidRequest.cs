/*
 * Asks to void a payment, giving the transaction id, amount, EFT transaction identifier and
 * payment type.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public class VoidRequest
    {
        public string TransactionId { get; set; }
        public decimal Amount { get; set; }
        public string EftTransactionIdentifier { get; set; }
        public string PaymentType { get; set; }
    }
}
