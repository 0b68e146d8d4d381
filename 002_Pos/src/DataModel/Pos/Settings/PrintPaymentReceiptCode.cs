/*
 * Which payment receipt copies to print: none, the customer copy, the merchant copy, or both.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public enum PrintPaymentReceiptCode
    {
        NoReceipt,
        ObjectCustomer,
        ObjectMerchant,
        ObjectCustomerMerchant
    }
}
