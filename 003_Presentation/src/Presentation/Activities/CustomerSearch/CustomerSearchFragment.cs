/*
 * Searches customers by a text query and a chosen field, lists the matches, and attaches the
 * picked customer to the current transaction. A spinner chooses the field; its labels and
 * availableContactSearchTypes are built in the same order so the spinner position indexes the
 * search type. Submitting a query or closing the search box runs the lookup and replaces the list.
 * Picking a result adds the customer and returns to RetailPosActivity.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Activities.Base;
using Presentation.Activities.RetailPos;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils.Utils;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace Presentation.Activities.CustomerSearch
{
    public class CustomerSearchFragment : PosFragment, SearchView.IOnQueryTextListener, SearchView.IOnCloseListener
    {
        private CustomerModel customerModel;
        private TransactionModel transactionModel;
        
        private CustomerSearchAdapter adapter;
        private List<CustomerSearchType> availableContactSearchTypes;
        private List<string> contactSearchTypeNames;
        private SearchView searchKey;
        private RecyclerView list;
        private Spinner searchType;

        public override Color TabletBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.neutral_colored_background));

        public static CustomerSearchFragment NewInstance() => new CustomerSearchFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            customerModel = new CustomerModel(Activity);
            transactionModel = new TransactionModel(Activity, null);
            // Tap callback: adds the customer, then opens RetailPosActivity with ClearTop so
            // activities above an existing instance are removed, and finishes this screen.
            adapter = new CustomerSearchAdapter(customer =>
            {
                transactionModel.AddCustomerToTransaction(customer);
                var intent = new Intent();
                intent.SetClass(Activity, typeof(RetailPosActivity));
                intent.AddFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.NoHistory);
                StartActivity(intent);
                Activity.Finish();
            });

            var view = ViewUtils.Inflate(inflater, Resource.Layout.customersearchview, null, true);

            list = view.FindViewById<RecyclerView>(Resource.Id.list);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.SpacingNormal)));
            // Tells the RecyclerView that adapter changes do not alter its own size, so it can
            // skip a full relayout on updates.
            list.HasFixedSize = true;
            list.SetAdapter(adapter);

            searchKey = view.FindViewById<SearchView>(Resource.Id.textToSearch);
            // Keeps the search field expanded instead of collapsed to an icon.
            searchKey.SetIconifiedByDefault(false);
            searchKey.SetOnQueryTextListener(this);
            searchKey.SetOnCloseListener(this);

            // Order must match contactSearchTypeNames: spinner position 2, the phone label, maps
            // to CustomerSearchType.Phone.
            availableContactSearchTypes = new List<CustomerSearchType>() { CustomerSearchType.All,
                CustomerSearchType.Email,
                CustomerSearchType.Phone,
                CustomerSearchType.Name,
            };
            
            contactSearchTypeNames = new List<string>()
            {
                GetString(Resource.String.SearchContactByAll),
                GetString(Resource.String.SearchContactByEmail),
                GetString(Resource.String.SearchContactByPhone),
                GetString(Resource.String.SearchContactByName)
            };

            searchType = view.FindViewById<Spinner>(Resource.Id.spinner);
            var searchTypeAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, contactSearchTypeNames);
            searchTypeAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            searchType.Adapter = searchTypeAdapter;
            // IndexOf gives 0, the All entry, so the default search spans all the listed fields.
            searchType.SetSelection(availableContactSearchTypes.IndexOf(CustomerSearchType.All));

            return view;
        }

        /// <summary>
        /// No search while typing; returning false leaves the SearchView's default handling in
        /// place.
        /// </summary>
        public bool OnQueryTextChange(string newText) => false;

        public bool OnQueryTextSubmit(string query)
        {
            searchKey.ClearFocus();
            CustomerSearch(query);
            return false;
        }

        /// <summary>
        /// async void, so OnQueryTextSubmit returns at once. The spinner position is read when the
        /// call starts, and the adapter is updated when the result arrives.
        /// </summary>
        private async void CustomerSearch(string query)
        {
            var customerSearchResult = await customerModel.CustomerSearch(query, availableContactSearchTypes[searchType.SelectedItemPosition]);

            // A null result keeps the previous list on screen; a non-null one replaces it.
            if (customerSearchResult != null)
            {
                adapter.SetItems(customerSearchResult);
            }
        }

        /// <summary>
        /// Closing the search box submits an empty query, which runs a search with empty text for
        /// the selected type.
        /// </summary>
        public bool OnClose()
        {
            OnQueryTextSubmit("");
            return false;
        }
    }
}
