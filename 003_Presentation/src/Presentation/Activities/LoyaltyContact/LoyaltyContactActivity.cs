/*
 * Android screen that loads one member contact and lets the cashier attach it to the current sale
 * or detach it. OnCreate sets up two RecyclerView lists through ItemListAdapter and then calls
 * LoadContact. The offers list has rows that toggle a Selected flag; the history list has no click
 * action. LoadContact fills the views once the contact is resolved, then fetches the contact's
 * transactions asynchronously. The button's label and action both depend on IsInTransaction, and
 * state passes in and out through AppData.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using Presentation.Activities.Base;
using Presentation.Activities.RetailPos;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;

namespace Presentation.Activities.LoyaltyContact
{
    // A loyalty contact's card: name, email, points, offers and past transactions; adds the contact to the sale or removes it.
    // The contact is the one handed over in AppData.ActivityData, else the one with the card id given, else the sale's.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LoyaltyContactActivity : PosActivity, View.IOnClickListener
    {
        private TransactionModel transactionModel;
        private MemberContact contact;
        private ItemListAdapter<PublishedOffer> offersAdapter;
        private ItemListAdapter<LoyTransaction> transactionsAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Title = GetString(Resource.String.LoyaltyContactTitle);
            transactionModel = new TransactionModel(this);

            offersAdapter = new ItemListAdapter<PublishedOffer>(Resource.Layout.LoyaltyContactOfferAndCouponItem, (row, offer) =>
            {
                row.FindViewById<TextView>(Resource.Id.LoyaltyContactOfferAndCouponItemTitle).Text = offer.Description;
                row.FindViewById(Resource.Id.LoyaltyContactOfferAndCouponItemUse).Visibility = offer.Selected ? ViewStates.Visible : ViewStates.Gone;
            }, offer =>
            {
                // The toggle changes the contact's own PublishedOffer object, not adapter state,
                // and NotifyDataSetChanged redraws every row so the Use marker shows or hides.
                offer.Selected = !offer.Selected;
                offersAdapter.NotifyDataSetChanged();
            });
            var offers = FindViewById<RecyclerView>(Resource.Id.LoyaltyContactOfferAndCouponList);
            offers.SetLayoutManager(new LinearLayoutManager(this));
            offers.SetAdapter(offersAdapter);
            transactionsAdapter = new ItemListAdapter<LoyTransaction>(Resource.Layout.LoyaltyContactTransactionItem, (row, transaction) =>
            {
                row.FindViewById<TextView>(Resource.Id.LoyaltyContactTransactionItemTitle).Text = transaction.ReceiptNumber;
                // The subtitle joins the item descriptions of all sale lines with commas; for
                // example, two lines give "Coffee, Bun".
                row.FindViewById<TextView>(Resource.Id.LoyaltyContactTransactionItemSubtitle).Text = string.Join(", ", transaction.SaleLines.Select(x => x.ItemDescription));
            }, null);
            var transactions = FindViewById<RecyclerView>(Resource.Id.LoyaltyContactTransactionList);
            transactions.SetLayoutManager(new LinearLayoutManager(this));
            transactions.SetAdapter(transactionsAdapter);
            FindViewById(Resource.Id.LoyaltyContactDetailAddToTransaction).SetOnClickListener(this);

            // Runs after both adapters exist, since LoadContact fills them.
            LoadContact();
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.LoyaltyContactScreen);
        }

        /// <summary>
        /// Declared async void, so OnCreate returns before the contact is loaded, and the views
        /// stay empty until it completes.
        /// </summary>
        private async void LoadContact()
        {
            contact = AppData.ActivityData as MemberContact;
            // Cleared at once, so the handed-over contact is used by this screen only and a later
            // screen does not pick it up.
            AppData.ActivityData = null;

            // Used only when nothing was handed over. The search fragment puts a scanned code
            // under this key.
            if (contact == null && Intent.Extras != null && Intent.Extras.ContainsKey("LoyaltyContactCardId"))
            {
                contact = await new LoyaltyContactModel(this).GetLoyaltyContactByCardId(Intent.Extras.GetString("LoyaltyContactCardId"));
            }
            if (contact == null)
            {
                contact = AppData.Transaction?.LoyaltyContact;
            }
            // With no contact from any of the three sources, the screen closes at once.
            if (contact == null)
            {
                Finish();
                return;
            }

            FindViewById<TextView>(Resource.Id.LoyaltyContactDetailName).Text = contact.Name;
            FindViewById<TextView>(Resource.Id.LoyaltyContactDetailEmail).Text = contact.Email;
            FindViewById<TextView>(Resource.Id.LoyaltyContactDetailPoints).Text = string.Format(GetString(Resource.String.HasPoints),
                contact.FormatPoints(DecimalUtils.GetDecimalFormat(this)));
            // The label follows IsInTransaction, matching what OnClick will do.
            FindViewById<ColoredButton>(Resource.Id.LoyaltyContactDetailAddToTransaction).Text = GetString(IsInTransaction
                ? Resource.String.LoyaltyContactRemoveFromTransaction
                : Resource.String.LoyaltyContactAddToTransaction);
            offersAdapter.SetItems(contact.PublishedOffers);

            // History is searched by the contact's card id; a null result leaves the list empty.
            var history = await transactionModel.TransactionSearch(contact.Card.Id);
            if (history != null)
            {
                transactionsAdapter.SetItems(history);
            }
        }

        /// <summary>
        /// True only when the current sale has a contact with the same Id as the one shown. A sale
        /// with no contact, or no sale at all, gives false.
        /// </summary>
        private bool IsInTransaction
        {
            get { return AppData.Transaction?.LoyaltyContact != null && AppData.Transaction.LoyaltyContact.Id == contact.Id; }
        }

        public void OnClick(View v)
        {
            // Ignores other views, and clicks made before the contact has loaded.
            if (v.Id != Resource.Id.LoyaltyContactDetailAddToTransaction || contact == null)
            {
                return;
            }

            if (IsInTransaction)
            {
                // Removing needs no other screen, so this one just closes.
                transactionModel.RemoveLoyaltyContactFromTransaction();
                Finish();
                return;
            }

            // CreateRetailTransaction is called before the contact is added, so a sale exists to
            // hold it. The sale screen is then started with ClearTop, which removes the screens
            // above an existing RetailPosActivity from the back stack.
            transactionModel.CreateRetailTransaction();
            transactionModel.AddLoyaltyContactToTransaction(contact);
            var intent = new Intent();
            intent.SetClass(this, typeof(RetailPosActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The up arrow closes this screen.
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
