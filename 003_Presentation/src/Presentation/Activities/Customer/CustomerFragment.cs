/*
 * Shows the name, email, address and phone of the customer on the current transaction in AppData,
 * and lets the user remove that customer. When the transaction holds an UnknownCustomer, it is
 * first looked up by its id and added to the transaction, and LoadCustomer then runs again to show
 * the result. Removing the customer finishes the hosting activity.
 */
using System;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Retail.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using Presentation.Activities.Base;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;
using Android.OS;
using Android.Views;
using Android.Widget;
using Environment = System.Environment;

namespace Presentation.Activities.Customer
{
    public class CustomerFragment : PosFragment, View.IOnClickListener
    {
        private TransactionModel transactionModel;
        private CustomerModel customerModel;

        private TextView name;
        private TextView email;
        private TextView address;
        private TextView phone;

        public static CustomerFragment NewInstance() => new CustomerFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            transactionModel = new TransactionModel(Activity, null);
            customerModel = new CustomerModel(Activity);
            var view = ViewUtils.Inflate(inflater, Resource.Layout.customerview, null, true);

            name = view.FindViewById<TextView>(Resource.Id.name);
            email = view.FindViewById<TextView>(Resource.Id.email);
            address = view.FindViewById<TextView>(Resource.Id.address);
            phone = view.FindViewById<TextView>(Resource.Id.phone);

            var logoutCustomerButton = view.FindViewById<ColoredButton>(Resource.Id.logoutCustomerButton);
            logoutCustomerButton.SetOnClickListener(this);

            LoadCustomer();

            return view;
        }

        /// <summary>
        /// async void, started from OnCreateView without waiting, so the view is returned first and
        /// the fields are filled in once the lookup completes.
        /// </summary>
        private async void LoadCustomer()
        {
            // An UnknownCustomer carries only an id. After the found customer is added, the
            // recursive call re-reads AppData.Transaction.Customer and fills the fields if it is
            // no longer unknown. A null lookup result leaves the customer unknown and nothing is
            // shown.
            if (AppData.Transaction.Customer is UnknownCustomer)
            {
                var customerId = AppData.Transaction.Customer.Id;
                var customer = await customerModel.CustomerGetById(customerId);
                if (customer != null)
                {
                    transactionModel.AddCustomerToTransaction(customer);
                    LoadCustomer();
                }
            }

            // For a null or still-unknown customer the views keep whatever the layout gave them.
            if (AppData.Transaction.Customer != null && !(AppData.Transaction.Customer is UnknownCustomer))
            {
                name.Text = AppData.Transaction.Customer.Name;
                email.Text = AppData.Transaction.Customer.Email;
                // The phone number comes from the address, so with no address only the address
                // view is hidden and the phone view is left as laid out.
                if (AppData.Transaction.Customer.Address == null)
                {
                    address.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Three lines in this order, e.g. Address1 "Main St 1", PostCode "101", City
                    // "Town" give "Main St 1", "101", "Town" on separate lines.
                    address.Text = AppData.Transaction.Customer.Address.Address1 + Environment.NewLine +
                                   AppData.Transaction.Customer.Address.PostCode + Environment.NewLine +
                                   AppData.Transaction.Customer.Address.City;
                    if (string.IsNullOrEmpty(AppData.Transaction.Customer.Address.PhoneNumber))
                    {
                        phone.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        phone.Text = AppData.Transaction.Customer.Address.PhoneNumber;
                    }
                }
            }
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.logoutCustomerButton:
                    {
                        // With no real customer there is nothing to remove, so the activity stays
                        // open.
                        if (AppData.Transaction.Customer == null || AppData.Transaction.Customer is UnknownCustomer)
                        {
                            return;
                        }

                        transactionModel.RemoveCustomerFromTransaction();
                        Activity.Finish();
                        break;
                    }
            }
        }
    }
}
