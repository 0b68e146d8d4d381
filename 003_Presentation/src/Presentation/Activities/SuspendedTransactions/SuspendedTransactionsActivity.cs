/*
 * Lists the sales suspended at the current terminal's store and resumes one when it is tapped.
 * OnCreate builds the list and starts a load, and a pull-to-refresh runs the same load again. The
 * activity passes itself to TransactionModel as both the context and the second argument, and
 * ShowIndicator shows or hides the pull-to-refresh spinner. Picking a row fetches that sale from
 * the service. Only when that fetch succeeds is the sale screen brought to the front and this
 * screen closed.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using Presentation.Activities.Base;
using Presentation.Activities.RetailPos;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;

namespace Presentation.Activities.SuspendedTransactions
{
    // The transactions suspended in this store; a tap resumes one in the sale screen.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SuspendedTransactionsActivity : PosActivity, IRefreshListener, SwipeRefreshLayout.IOnRefreshListener
    {
        private TransactionModel transactionModel;
        private ItemListAdapter<SuspendedTransaction> adapter;
        private SwipeRefreshLayout refreshLayout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Title = GetString(Resource.String.SuspendedTransactionsTitle);
            transactionModel = new TransactionModel(this, this);

            refreshLayout = FindViewById<SwipeRefreshLayout>(Resource.Id.SuspendedTransactionsRefreshLayout);
            refreshLayout.SetOnRefreshListener(this);

            // Each row shows the description, a space, then the date in the current culture's
            // general short format ("g"), which is the short date followed by the short time. A
            // tap on a row goes to TransactionSelected.
            adapter = new ItemListAdapter<SuspendedTransaction>(Resource.Layout.SuspendedTransactionItem,
                (row, transaction) => row.FindViewById<TextView>(Resource.Id.SuspendedTransactionItemTitle).Text =
                    transaction.Description + " " + transaction.Date.ToString("g"),
                TransactionSelected);
            var list = FindViewById<RecyclerView>(Resource.Id.SuspendedTransactionsList);
            list.SetLayoutManager(new LinearLayoutManager(this));
            // The divider gap is the default_divider_height dimension converted to whole pixels
            // for this screen's density.
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);

            LoadSuspendedTransactions();
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.SuspendedTransactionsScreen);
        }

        /// <summary>
        /// async void, so neither OnCreate nor OnRefresh waits for the load, and an exception
        /// thrown after the await is not returned to either of them. A null result leaves the list
        /// as it was.
        /// </summary>
        private async void LoadSuspendedTransactions()
        {
            var transactions = await transactionModel.GetAllSuspendedTransactions(AppData.TerminalGetCurrent(this).Store.Id);
            if (transactions != null)
            {
                adapter.SetItems(transactions);
            }
        }

        /// <summary>
        /// When the fetch returns false nothing happens and this screen stays open.
        /// </summary>
        private async void TransactionSelected(SuspendedTransaction transaction)
        {
            if (await transactionModel.GetSavedRetailTransactionRemotely(transaction.Id))
            {
                var intent = new Intent();
                intent.SetClass(this, typeof(RetailPosActivity));
                // ClearTop reuses a sale screen already running in this task and closes any
                // activities above it, instead of stacking a new one. Finish then closes this
                // list.
                intent.AddFlags(ActivityFlags.ClearTop);
                StartActivity(intent);
                Finish();
            }
        }

        public void OnRefresh()
        {
            LoadSuspendedTransactions();
        }

        /// <summary>
        /// Sets the pull-to-refresh spinner on or off.
        /// </summary>
        public void ShowIndicator(bool show)
        {
            refreshLayout.Refreshing = show;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow closes this screen. The base handler still runs, and its result is
            // returned.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
