/*
 * Holds a postal address and a phone number as plain settable strings.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class Address
    {
        public string Address1 { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string PhoneNumber { get; set; }
    }
}
