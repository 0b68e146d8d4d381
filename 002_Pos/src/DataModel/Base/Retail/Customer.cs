/*
 * A customer with name, contact email, a separate receipt email and an address.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class Customer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string ReceiptEmail { get; set; }
        public Address Address { get; set; }
    }
}
