/*
 * Defines the customer data source used by CustomerService: lookup by customer id, searches by
 * email, name or phone, and a typed search with a row limit.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.Services.Pos.Customers
{
    public interface ICustomerRepository
    {
        Customer CustomerGetByCustomerId(string customerId);
        
        List<Customer> CustomerSearchByEmail(string email);

        List<Customer> CustomerSearchByName(string name);

        List<Customer> CustomerSearchByPhoneNumber(string phoneNumber);

        /// <summary>
        /// CustomerService passes its own default of 500, so this default applies only to callers
        /// that hold the interface type.
        /// </summary>
        List<Customer> CustomerSearch(CustomerSearchType searchType, string searchString, int maxNumberOfRowsReturned = 500);
    }
}
