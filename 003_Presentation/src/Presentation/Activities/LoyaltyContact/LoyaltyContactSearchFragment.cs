/*
 * Android fragment that searches member contacts and opens LoyaltyContactActivity for the one
 * picked. The spinner's position indexes searchTypes, so a submitted query is sent through
 * LoyaltyContactModel with the matching ContactSearchType, and the results fill the list. A tapped
 * result is handed over in AppData.ActivityData, while a scanned code travels as the
 * LoyaltyContactCardId extra and is looked up by the contact screen.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using Presentation.Activities.Base;
using Presentation.Activities.LoyaltyContactCreate;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace Presentation.Activities.LoyaltyContact
{
    // Finds loyalty contacts by card id, email, name or phone, or by a scanned card; a pick opens the contact.
    // The menu creates a new member.
    public class LoyaltyContactSearchFragment : PosFragment, SearchView.IOnQueryTextListener
    {
        /// <summary>
        /// The order must match the spinner labels built in OnCreateView: position 0 is card id, 1
        /// email, 2 name and 3 phone.
        /// </summary>
        private readonly List<ContactSearchType> searchTypes = new List<ContactSearchType>
        {
            ContactSearchType.CardId, ContactSearchType.Email, ContactSearchType.Name, ContactSearchType.Phone
        };

        private LoyaltyContactModel loyaltyContactModel;
        private ItemListAdapter<MemberContact> adapter;
        private SearchView searchView;
        private Spinner searchType;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Flags the base fragment for barcode scanning; each scanned code is handled by the
            // BarcodeScanned override below.
            HasBarcodeScanner = true;
            // Needed for OnCreateOptionsMenu to be called, which adds the create-member item.
            HasOptionsMenu = true;
            loyaltyContactModel = new LoyaltyContactModel(Activity);
            var view = ViewUtils.Inflate(inflater, Resource.Layout.LoyaltyContactSearchScreen, null);

            adapter = new ItemListAdapter<MemberContact>(Resource.Layout.LoyaltyContactSearchItem, (row, contact) =>
            {
                row.FindViewById<TextView>(Resource.Id.LoyaltyContactSearchItemTitle).Text = contact.Name;
                row.FindViewById<TextView>(Resource.Id.LoyaltyContactSearchItemSubtitle).Text = contact.Email;
            }, contact =>
            {
                // The picked contact object travels through AppData.ActivityData rather than the
                // intent; LoyaltyContactActivity reads it and clears it.
                AppData.ActivityData = contact;
                ShowContact(new Intent());
            });
            var list = view.FindViewById<RecyclerView>(Resource.Id.LoyaltyContactSearchList);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.SpacingNormal)));
            list.SetAdapter(adapter);

            searchType = view.FindViewById<Spinner>(Resource.Id.LoyaltyContactSearchType);
            var typeAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, new List<string>
            {
                GetString(Resource.String.LoyaltyContactSearchCardId), GetString(Resource.String.LoyaltyContactSearchEmail),
                GetString(Resource.String.LoyaltyContactSearchName), GetString(Resource.String.LoyaltyContactSearchPhone)
            });
            typeAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            searchType.Adapter = typeAdapter;
            // Card id is the default search type.
            searchType.SetSelection(0);

            searchView = view.FindViewById<SearchView>(Resource.Id.LoyaltyContactSearchView);
            // Keeps the search field expanded instead of showing only an icon.
            searchView.SetIconifiedByDefault(false);
            searchView.SetOnQueryTextListener(this);

            return view;
        }

        public bool OnQueryTextChange(string newText)
        {
            // Returning false leaves typing to the SearchView; nothing is searched until the query
            // is submitted.
            return false;
        }

        public bool OnQueryTextSubmit(string query)
        {
            searchView.ClearFocus();
            Search(query);
            // Returning false lets the SearchView also run its default submit action.
            return false;
        }

        /// <summary>
        /// Declared async void, so OnQueryTextSubmit returns before the results arrive.
        /// </summary>
        private async void Search(string query)
        {
            // The spinner position read at submit time picks the search type; for example,
            // position 2 searches by name. A null result keeps the previous list.
            var contacts = await loyaltyContactModel.ContactSearch(searchTypes[searchType.SelectedItemPosition], query);
            if (contacts != null)
            {
                adapter.SetItems(contacts);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.CreateLoyaltyContactMenu, menu);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Resource.Id.MenuViewCreateLoyaltyContact)
            {
                return base.OnOptionsItemSelected(item);
            }
            var intent = new Intent();
            // Opens the member creation screen; it is not started for a result, so this fragment
            // gets nothing back.
            intent.SetClass(Activity, typeof(LoyaltyContactCreateActivity));
            StartActivity(intent);
            return true;
        }

        /// <summary>
        /// The scanned code is taken as a card id whatever its barcode type. If no contact has that
        /// card id, the contact screen falls back to the sale's contact or closes.
        /// </summary>
        protected override void BarcodeScanned(string code, BarcodeType type)
        {
            var intent = new Intent();
            intent.PutExtra("LoyaltyContactCardId", code);
            ShowContact(intent);
        }

        /// <summary>
        /// Shared by a pick and a scan; the intent passed in already carries any handover data.
        /// </summary>
        private void ShowContact(Intent intent)
        {
            intent.SetClass(Activity, typeof(LoyaltyContactActivity));
            StartActivity(intent);
        }
    }
}
