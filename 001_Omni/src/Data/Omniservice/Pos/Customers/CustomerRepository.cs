/*
 * Looks up point-of-sale customers through the inherited PostData call, always under the function
 * name CustomerSearch. The ID, email, name and phone methods differ only in the search type they
 * hand to the one general search.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Pos.Customers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Customers
{
    public class CustomerRepository : BaseRepository, ICustomerRepository
    {
        /// <summary>
        /// Runs an ID search and keeps the first hit, so an empty result list gives null rather
        /// than an exception.
        /// </summary>
        public Customer CustomerGetByCustomerId(string customerId)
        {
            return CustomerSearch(CustomerSearchType.ID, customerId).FirstOrDefault();
        }

        public List<Customer> CustomerSearchByEmail(string email)
        {
            return CustomerSearch(CustomerSearchType.Email, email);
        }

        public List<Customer> CustomerSearchByName(string name)
        {
            return CustomerSearch(CustomerSearchType.Name, name);
        }

        public List<Customer> CustomerSearchByPhoneNumber(string phoneNumber)
        {
            return CustomerSearch(CustomerSearchType.Phone, phoneNumber);
        }

        /// <summary>
        /// The four wrappers never pass maxNumberOfRowsReturned, so their searches are capped at
        /// the default of 500; the anonymous object carries all three arguments under their own
        /// names.
        /// </summary>
        public List<Customer> CustomerSearch(CustomerSearchType searchType, string searchString, int maxNumberOfRowsReturned = 500)
        {
            string function = "CustomerSearch";
            var dataObject = new { searchType = searchType, searchString = searchString, maxNumberOfRowsReturned = maxNumberOfRowsReturned };
            return PostData<List<Customer>>(dataObject, function, 0);
        }
    }
}
