/*
 * Builds a Customer from an id alone, setting nothing else.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail.SpecialCase
{
    public class UnknownCustomer : Customer
    {
        public UnknownCustomer(string id)
        {
            Id = id;
        }
    }
}
