/*
 * Acts as the retail home screen and the place where a session ends. RetailHomeFragment offers
 * buttons that open the POS, scan lookup and suspended transactions screens. On every resume, if
 * AppData still holds a transaction, it recalculates it remotely and sends the user straight into
 * the POS. Logoff requests come from the up button, the options menu or a new intent with a Logoff
 * extra, and each one goes through the activity's Logoff. That method may ask for confirmation,
 * may return the staff login as the activity result, then clears AppData and finishes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Activities.Base;
using Presentation.Activities.RetailHomeFunctions;
using Presentation.Activities.RetailPosReturn;
using Presentation.Activities.SuspendedTransactions;
using Android.Support.V4.App;
using Presentation.Activities.RetailPos;
using Presentation.Activities.RetailScanLookup;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Views;

namespace Presentation.Activities.RetailHome
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class RetailHomeActivity : PosActivity
    {
        private const string RetailHomeFragmentTag = "RetailHomeFragmentTag";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The up button shows a logoff icon, and pressing it logs off instead of navigating
            // up.
            SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_menu_logoff_material);

            if (bundle == null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, RetailHomeFragment.NewInstance(), RetailHomeFragmentTag);
                transaction.Commit();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // A relaunch carrying a Logoff extra logs off at once, with no confirmation and no
            // result returned. The extra's value is not read.
            if (intent.Extras != null && intent.Extras.ContainsKey("Logoff"))
            {
                Logoff(false, false);
            }
        }

        public async void Logoff(bool returnUser = false, bool showConfirmation = true)
        {
            if (showConfirmation)
            {
                var result = await new AsyncDialog(this)
                    .SetMessage(Resource.String.LogoffAndEndShift)
                    .SetPositiveButton(Resource.String.Yes)
                    .SetNegativeButton(Resource.String.No)
                    .Show();
                // Only a Positive dialog result goes on to log off. Any other result leaves the
                // session as it is.
                if (result == AsyncDialog.PosDialogResult.Positive)
                {
                    LogoffUser(returnUser);
                }
            }
            else
            {
                LogoffUser(returnUser);
            }
        }

        private void LogoffUser(bool returnUser = false)
        {
            LoggedOff();

            if (returnUser)
            {
                // The staff is read here, before AppData.Clear runs further down in this method.
                var user = AppData.TerminalGetCurrent(this).Staff;

                var returnIntent = new Intent();
                returnIntent.PutExtra("DoLogin", true);
                returnIntent.PutExtra("StaffId", user.Id);
                returnIntent.PutExtra("Password", user.Password);
                // Returns DoLogin, StaffId and Password with Result.Ok so the caller can log the
                // same staff in again. Without returnUser, no result is set.
                this.SetResult(Result.Ok, returnIntent);
            }

            AppData.Clear();

            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            if (itemId == Android.Resource.Id.Home)
            {
                // Asks for confirmation and returns no login data.
                Logoff(false);
            }

            return base.OnOptionsItemSelected(item);
        }
    }

    public class RetailHomeFragment : PosFragment, View.IOnClickListener
    {
        private HintModel hintModel;
        private TransactionModel transactionModel;

        public static RetailHomeFragment NewInstance()
        {
            return new RetailHomeFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            hintModel = new HintModel(Activity, null);
            transactionModel = new TransactionModel(Activity, null);

            // Lets this fragment's menu items join the host activity's action bar.
            HasOptionsMenu = true;
            var view = Utils.Utils.ViewUtils.Inflate(inflater, Resource.Layout.fragment_retail_home, null);
            var imgHelp = view.FindViewById<ColoredButton>(Resource.Id.imgHelp);

            view.FindViewById<ColoredButton>(Resource.Id.btnPosMenu).SetOnClickListener(this);
            view.FindViewById<ColoredButton>(Resource.Id.btnScanLookup).SetOnClickListener(this);
            view.FindViewById<ColoredButton>(Resource.Id.btnSuspendedTransactions).SetOnClickListener(this);
            imgHelp.SetOnClickListener(this);

            // The help button gets a click listener but is hidden here, so its case in OnClick
            // fires only once it is visible.
            imgHelp.Visibility = ViewStates.Gone;

            return view;
        }


        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, including the return from the POS screen.
            CheckTransaction();
        }

        private async void CheckTransaction()
        {
            // With an open transaction, the home screen is passed over. The transaction is
            // recalculated remotely behind a progress dialog, and then the POS opens again.
            if (AppData.Transaction != null)
            {
                var progressDialog = new Dialogs.PosProgressDialog(Activity);
                progressDialog.SetMessage(GetString(Resource.String.LoadingTransaction));
                progressDialog.Show();

                await transactionModel.CalculateRetailTransactionRemotelyAsync();

                progressDialog.Dismiss();

                StartPos();
            }
        }

        private void StartPos()
        {
            var pos = new Intent();
            pos.SetClass(Activity, typeof(RetailPosActivity));
            StartActivity(pos);
        }

        /// <summary>
        /// Forwards the call only when the host is a RetailHomeActivity; otherwise it does nothing.
        /// </summary>
        public void Logoff(bool returnUser = false, bool showConfirmation = true)
        {
            if (Activity is RetailHomeActivity)
            {
                (Activity as RetailHomeActivity).Logoff(returnUser, showConfirmation);
            }
        }

        public async void OnClick(View v)
        {
            var id = v.Id;
            switch (id)
            {
                case Resource.Id.btnPosMenu:
                    StartPos();
                    break;
                case Resource.Id.btnScanLookup:
                    var scanLookup = new Intent();
                    scanLookup.SetClass(Activity, typeof(RetailScanLookupActivity));
                    StartActivity(scanLookup);
                    break;
                case Resource.Id.btnSuspendedTransactions:
                    var susSales = new Intent();
                    susSales.SetClass(Activity, typeof(SuspendedTransactionsActivity));
                    StartActivity(susSales);
                    break;
                case Resource.Id.imgHelp:
                    var helpIntent = new Intent();
                    helpIntent.SetClass(Activity, typeof(RetailHomeFunctionsActivity));
                    StartActivity(helpIntent);
                    break;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // The EAN-128 menu is added only when the named package is installed on the device.
            if (Utils.Utils.AppUtils.IsPackageInstalled("melrivik.omni.inventory.android", Activity))
            {
                inflater.Inflate(Resource.Menu.menu_ean128, menu);
            }

            inflater.Inflate(Resource.Menu.menu_hints, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.logoffMenuItem:
                    // Logs off without confirmation and returns the staff login for a fresh
                    // sign-in. Returning true consumes the event.
                    Logoff(true, false);
                    return true;
                case Resource.Id.menuShowHints:
                    // Both hint items update the hints and then fall through to the base handler.
                    hintModel.ClearHints();
                    break;
                case Resource.Id.menuResetHints:
                    hintModel.ResetHints();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
