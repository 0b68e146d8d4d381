/*
 * A list adapter for customer search results. Each customer row shows the name as its title and
 * the email as its subtitle, and a tap runs the action passed to the constructor.
 */
using System;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace Presentation.Adapters
{
    public class CustomerSearchAdapter : ItemListAdapter<Customer>
    {
        public CustomerSearchAdapter(Action<Customer> onClick) : base(Resource.Layout.CustomerSearchItem, Bind, onClick)
        {
        }

        private static void Bind(View view, Customer customer)
        {
            view.FindViewById<TextView>(Resource.Id.CustomerSearchItemTitle).Text = customer.Name;
            view.FindViewById<TextView>(Resource.Id.CustomerSearchItemSubtitle).Text = customer.Email;
        }
    }
}
