/*
 * Card details an EFT payment returns: the EFT transaction id, authorisation code, card number and
 * type, message text, and how the cardholder was verified.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Payments;

namespace Infrastructure.ExternalAccessory.EFT
{
    public class EftPaymentInfo
    {
        public string eftTransactionId { get; set; }
        public string authCode { get; set; }
        public string cardNumber { get; set; }
        public string cardType { get; set; }
        public string eftMessage { get; set; }
        public VerificationMethod eftVerificationMethod { get; set; }
    }
}
