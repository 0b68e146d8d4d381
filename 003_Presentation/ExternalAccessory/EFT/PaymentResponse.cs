using System.Collections.Generic;

namespace Infrastructure.ExternalAccessory.EFT
{
    // The answer of the payment terminal to a payment; a void and a query of an earlier payment answer the same.
    public class PaymentResponse
    {
        public string TransactionId { get; set; }
        public AuthorizationStatus AuthorizationStatus { get; set; }
        public EftPaymentInfo EftPaymentInfo { get; set; }
        public AmountBreakdown AmountBreakdown { get; set; }
        public List<string> CustomerReceipt { get; set; }
        public List<string> MerchantReceipt { get; set; }
    }
}
