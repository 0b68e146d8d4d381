/*
 * Customer lookup by id and customer search, each run through CallServiceAsync. A progress dialog
 * with the given text stays up during the call, and any failure is logged, shown to the user and
 * returned as a null result. The search hands its arguments to the service in the order
 * searchType, query.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Pos.Customers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Customers;

namespace Presentation.Models
{
    public class CustomerModel : BaseModel
    {
        private readonly CustomerService customerService = new CustomerService(new CustomerRepository());

        public CustomerModel(Context context) : base(context, null, true)
        {
        }

        public Task<Customer> CustomerGetById(string customerId)
        {
            return CallServiceAsync(Resource.String.CustomerModelLoadingCustomers, () => customerService.CustomerGetByIdAsync(customerId));
        }

        public Task<List<Customer>> CustomerSearch(string query, CustomerSearchType searchType)
        {
            return CallServiceAsync(Resource.String.CustomerModelSearchingCustomers, () => customerService.CustomerSearchAsync(searchType, query));
        }
    }
}
