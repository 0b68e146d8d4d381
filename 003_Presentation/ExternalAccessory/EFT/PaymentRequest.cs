/*
 * What a payment asks the terminal for: transaction id, amounts, currency code and an offline
 * flag.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public class PaymentRequest
    {
        public string TransactionId { get; set; }
        public AmountBreakdown AmountBreakdown { get; set; }
        public string CurrencyCode { get; set; }
        public bool OfflinePayment { get; set; }
    }
}
