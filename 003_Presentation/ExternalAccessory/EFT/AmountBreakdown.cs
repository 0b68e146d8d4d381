/*
 * Parts of an EFT amount: total, base, cash back, tax and surcharge. The same shape is sent in
 * requests and returned in responses.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public class AmountBreakdown
    {
        public decimal TotalAmount { get; set; }
        public decimal BaseAmount { get; set; }
        public decimal CashBackAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal SurchargeAmount { get; set; }
    }
}
