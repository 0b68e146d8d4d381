/*
 * Forwards customer lookups and searches to an injected ICustomerRepository and adds two async
 * wrappers. The async variants run the synchronous method through Task.Run, so the repository call
 * still blocks, but on a thread-pool thread instead of the caller's. The row limit for typed
 * searches defaults to 500 and is passed through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.Services.Pos.Customers
{
    public class CustomerService
    {
        private ICustomerRepository iCustomerRepository;

        public CustomerService(ICustomerRepository iCustomerRepository)
        {
            this.iCustomerRepository = iCustomerRepository;
        }

        public Customer CustomerGetById(string customerId)
        {
            // The service method CustomerGetById maps onto the repository's
            // CustomerGetByCustomerId.
            return iCustomerRepository.CustomerGetByCustomerId(customerId);
        }

        public List<Customer> CustomerSearchByEmail(string email)
        {
            return iCustomerRepository.CustomerSearchByEmail(email);
        }

        public List<Customer> CustomerSearchByName(string name)
        {
            return iCustomerRepository.CustomerSearchByName(name);
        }

        public List<Customer> CustomerSearchByPhoneNumber(string phoneNumber)
        {
            return iCustomerRepository.CustomerSearchByPhoneNumber(phoneNumber);
        }

        /// <summary>
        /// The limit is not checked here, so zero or negative values reach the repository as given.
        /// </summary>
        public List<Customer> CustomerSearch(CustomerSearchType searchType, string searchString, int maxNumberOfRowsReturned = 500)
        {
            return iCustomerRepository.CustomerSearch(searchType, searchString, maxNumberOfRowsReturned);
        }

        public async Task<Customer> CustomerGetByIdAsync(string customerId)
        {
            // Any exception thrown by the repository surfaces when the returned task is awaited.
            return await Task.Run(() => CustomerGetById(customerId));
        }

        public async Task<List<Customer>> CustomerSearchAsync(CustomerSearchType searchType, string searchString, int maxNumberOfRowsReturned = 500)
        {
            return await Task.Run(() => CustomerSearch(searchType, searchString, maxNumberOfRowsReturned));
        }
    }
}
