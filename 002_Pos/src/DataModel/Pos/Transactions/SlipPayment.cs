/*
 * One payment on a slip: an image string, the amount, and the EFT authorization code, card name,
 * card number and message.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class SlipPayment
    {
        public string Image { get; set; }
        public decimal Amount { get; set; }
        public string EFTAuthCode { get; set; }
        public string EFTCardName { get; set; }
        public string EFTCardNumber { get; set; }
        public string EFTMessage { get; set; }
    }
}
