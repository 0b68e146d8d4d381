/*
 * Runs the POS login screen. Each resume configures the web service from preferences; the first
 * run opens settings, and the first resume in the process replicates data and checks the licence
 * when the last replication is more than an hour old. Login is refused until the current terminal
 * has a known store, and while a licence check has cleared canLogin. A successful login starts
 * RetailHomeActivity for a result, and an OK result from it hands its extras to the inventory app
 * and finishes. Arguments with DoLogin, a staff id and a password trigger one automatic login.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Infrastructure.Replication;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DataImport;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Terminals;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Utils;
using MelriVik.Omni.Licence;
using Presentation.Activities.Base;
using Presentation.Activities.RetailHome;
using Presentation.Activities.RetailPos;
using Presentation.Dialogs;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;
using PackageManager = Android.Content.PM.PackageManager;

namespace Presentation.Activities.Login
{
    public class LoginFragment : PosFragment, View.IOnClickListener, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Matched in OnActivityResult to recognise the return from RetailHomeActivity.
        /// </summary>
        private const int RetailHomeActivityRequestcode = 1001;
        private TerminalRepository terminalRepository;
        private UserModel userModel;
        private TransactionModel transactionModel;
        private TerminalModel terminalModel;
        private EditText userName;
        private EditText password;
        private TextView licence;
        private ColoredButton loginButton;
        /// <summary>
        /// Set after a successful replication and carried across recreation in the saved state
        /// under HasInitialized.
        /// </summary>
        private bool hasInitialized;
        /// <summary>
        /// Starts true so login works until a licence check turns it off; EnableLogin and
        /// DisableLogin change it on the UI thread.
        /// </summary>
        private bool canLogin = true;

        public static LoginFragment NewInstance() => new LoginFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Keeps this fragment object across configuration changes, so fields such as canLogin
            // survive rotation; OnCreateView still runs again and recreates the models and views.
            RetainInstance = true;
            // Needed for OnCreateOptionsMenu to be called for this fragment.
            HasOptionsMenu = true;

            terminalRepository = new TerminalRepository();
            userModel = new UserModel(Activity, true);
            transactionModel = new TransactionModel(Activity, null);
            terminalModel = new TerminalModel(Activity);

            var view = inflater.Inflate(Resource.Layout.loginlayout, null);

            userName = view.FindViewById<EditText>(Resource.Id.UserName);
            password = view.FindViewById<EditText>(Resource.Id.Password);
            licence = view.FindViewById<TextView>(Resource.Id.licence);

            password.SetOnEditorActionListener(this);

            loginButton = view.FindViewById<ColoredButton>(Resource.Id.LoginButton);
            loginButton.SetOnClickListener(this);

            // hasInitialized is restored only when the key was saved; otherwise it keeps its
            // current value.
            if (savedInstanceState != null)
            {
                if (savedInstanceState.ContainsKey("HasInitialized"))
                {
                    hasInitialized = savedInstanceState.GetBoolean("HasInitialized");
                }
            }

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("HasInitialized", hasInitialized);
        }

        /// <summary>
        /// async void lifecycle callback: Android does not wait for it, so replication and the
        /// licence check go on after OnResume returns.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Any stored staff login is cleared each time this screen comes to the front.
            PreferenceUtils.Remove(Activity, "StaffLoggedIn");

            var url = PreferenceUtils.GetString(Activity, "Url", "http://omniservice.example/OmniService/appjson.svc");
            // The web service is set up again on every resume so changes made in settings take
            // effect; a missing timeout preference gives 0.
            int timeout = PreferenceUtils.GetInt(Activity, "Timeout", 0);
            MelriVik.Omni.Infrastructure.Data.Omniservice.Utils.Utils.InitWebService(Presentation.Utils.Utils.DeviceUtils.GetDeviceId(Activity.ContentResolver), MelriVik.Omni.Infrastructure.Data.Omniservice.Utils.Utils.AppType.App, url, timeout, "en");

            var settingsAreShown = PreferenceUtils.GetBool(Activity, "SettingsAreShown", false);
            // The flag is stored before settings open, so the next resume goes on to replication
            // instead of opening settings again.
            if (!settingsAreShown)
            {
                PreferenceUtils.SetBool(Activity, "SettingsAreShown", true);
                var intent = new Intent();
                intent.SetClass(Activity, typeof(Settings.SettingsActivity));
                StartActivity(intent);
            }
            else if (!AppData.InitialReplicationDone)
            {
                // LastReplication is read as ticks; a missing value gives 0, the minimum DateTime,
                // so the elapsed time is huge and replication runs. A stored time 30 minutes ago
                // gives 30, not over 60, so replication and the licence check are skipped this
                // time.
                var lastReplicationDate = PreferenceUtils.GetLong(Activity, "LastReplication", 0);
                LogUtils.Log((DateTime.Now - new DateTime(lastReplicationDate)).TotalMinutes.ToString());
                if ((DateTime.Now - new DateTime(lastReplicationDate)).TotalMinutes > 60)
                {
                    var dialog = new PosProgressDialog(Activity);
                    dialog.Show();

                    await Replicate(dialog);
                    // Both steps share one progress dialog, dismissed only after both; the
                    // CheckDBStatus polling started by Replicate stops when it is dismissed.
                    await CheckLicence(dialog);

                    // Set whether or not replication reported an error, so later resumes in this
                    // process take the last branch. When the 60-minute test fails it stays false
                    // and the next resume checks again.
                    AppData.InitialReplicationDone = true;
                    dialog.Dismiss();
                }
                // Runs whether or not replication happened; DoLogin is removed after use so the
                // automatic login happens once.
                LoadTerminal();
                if (Arguments != null)
                {
                    if (Arguments.ContainsKey("DoLogin"))
                    {
                        userName.Text = Arguments.GetString("StaffId", string.Empty);
                        password.Text = Arguments.GetString("Password", string.Empty);

                        Login();

                        Arguments.Remove("DoLogin");
                    }
                }
            }
            else
            {
                // Same terminal load and one-shot argument login as above, without replication.
                LoadTerminal();
                if (Arguments != null)
                {
                    if (Arguments.ContainsKey("DoLogin"))
                    {
                        userName.Text = Arguments.GetString("StaffId", string.Empty);
                        password.Text = Arguments.GetString("Password", string.Empty);

                        Login();

                        Arguments.Remove("DoLogin");
                    }
                }
            }
        }

        private void LoadTerminal()
        {
            var terminalId = PreferenceUtils.GetString(Activity, "TerminalId", "");
            AppData.Terminal = terminalModel.GetTerminal(terminalId);
        }

        private void DisableLogin()
        {
            // Button state and canLogin are changed on the UI thread, because CheckLicence can
            // call this from its background task.
            Activity.RunOnUiThread(() =>
                {
                    loginButton.Enabled = false;
                    canLogin = false;
                }
            );
        }

        private void EnableLogin()
        {
            Activity.RunOnUiThread(() =>
                {
                    loginButton.Enabled = true;
                    canLogin = true;
                }
            );
        }

        /// <summary>
        /// Registers the terminal and checks the licence on a background thread, then updates the
        /// licence text and login availability on the UI thread.
        /// </summary>
        private async Task CheckLicence(PosProgressDialog dialog)
        {
            Activity.RunOnUiThread(() =>
                {
                    dialog.SetMessage(GetString(Resource.String.LicenceValidationStarted));
                }
            );

            await Task.Run(() =>
            {
                if (Presentation.Utils.Utils.NetworkUtils.NetworkIsOnline(Activity))
                {
                    var terminalId = PreferenceUtils.GetString(Activity, "TerminalId", "");
                    // A failed registration is ignored and the licence check still runs with the
                    // same unique id.
                    try
                    {
                        terminalRepository.Registration(terminalId, Presentation.Utils.Utils.DeviceUtils.GetUniqueId(Activity.ContentResolver, terminalId), TerminalRepository.AppType.IPAD_POS);
                    }
                    catch (Exception)
                    {
                    }

                    AppData.Terminal = terminalModel.GetTerminal(terminalId);
                    var licenceStatus = ServerLicence.IsValidLicense(Presentation.Utils.Utils.DeviceUtils.GetUniqueId(Activity.ContentResolver, terminalId));
                    Activity.RunOnUiThread(() =>
                        {
                            // Order of checks: a valid server licence enables login; an invalid
                            // account number or invalid modules disable it without trying the
                            // trial; only other statuses fall back to the trial licence, which
                            // shows the days left and allows login; with no valid trial, login is
                            // disabled.
                            if (licenceStatus == ServerLicence.LicenceStatus.Valid)
                            {
                                licence.Visibility = ViewStates.Gone;
                                EnableLogin();
                            }
                            else if (licenceStatus == ServerLicence.LicenceStatus.AccountNumberInValid)
                            {
                                licence.Text = Resources.GetString(Resource.String.LicenceAccountNumberInvalid);
                                licence.Visibility = ViewStates.Visible;
                                DisableLogin();
                            }
                            else if (licenceStatus == ServerLicence.LicenceStatus.ModulesInValid)
                            {
                                licence.Text = Resources.GetString(Resource.String.LicenceModuleInvalid);
                                licence.Visibility = ViewStates.Visible;
                                DisableLogin();
                            }
                            else if (TrialLicence.IsValidTrialLicense())
                            {
                                // E.g. 12 days left is passed as the first format argument of the
                                // LicenceTrial string.
                                var trialLicence = string.Format(GetString(Resource.String.LicenceTrial), TrialLicence.TrialPeriodDaysLeft());
                                licence.Visibility = ViewStates.Visible;
                                licence.Text = trialLicence;
                                EnableLogin();
                            }
                            else
                            {
                                licence.Text = GetString(Resource.String.LicenceNotValid);
                                licence.Visibility = ViewStates.Visible;
                                DisableLogin();
                            }
                        }
                    );
                }
                else
                {
                    // Offline, the licence cannot be checked, so the screen asks to check settings
                    // and login is disabled.
                    Activity.RunOnUiThread(() => licence.Text = GetString(Resource.String.PleaseCheckSettings));
                    DisableLogin();
                }
            });
        }

        public async Task Replicate(PosProgressDialog dialog)
        {
            var storeId = PreferenceUtils.GetString(Activity, "StoreId", "");
            var terminalId = PreferenceUtils.GetString(Activity, "TerminalId", "");
            var fullReplicationDone = PreferenceUtils.GetBool(Activity, "FullReplicationDone", false);
            var batchSize = PreferenceUtils.GetInt(Activity, "BatchSize", 0);

            Activity.RunOnUiThread(() =>
            {
                dialog.SetMessage(GetString(Resource.String.ReplicationStarted));
            }
            );

            // Starts the self-repeating status poll before replication so the dialog shows which
            // table is being updated.
            CheckDBStatus(dialog);

            // The screen stays on during replication; the flag is cleared after the background
            // work ends, on success or failure.
            Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var replicationError = false;

            await Task.Run(() =>
            {
                try
                {
                    // The third argument is true until a first replication succeeds and sets
                    // FullReplicationDone, then false.
                    new Main("").ReplicateAll(storeId, terminalId, !fullReplicationDone, batchSize);
                    AppData.Terminal = new MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals.TerminalRepository().GetTerminal(terminalId);
                    // Reached only if ReplicateAll and the terminal reload both succeed; an
                    // exception skips it and leaves hasInitialized unchanged.
                    PreferenceUtils.SetBool(Activity, "FullReplicationDone", true);
                    hasInitialized = true;
                }
                catch (Exception)
                {
                    replicationError = true;
                }
            });

            Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);

			// The replication timer starts after the first replication attempt, whether or not it
			// failed.
			if (Activity is PosActivity posActivity)
			{
                posActivity.StartReplicationTimer();
			}

            // The error is reported only after the screen flag is cleared and the timer started.
            if (replicationError)
            {
                var alertMessage = new AlertDialog.Builder(Activity);
                alertMessage.SetMessage(Resource.String.ReplicationFailed);
                alertMessage.SetPositiveButton(Resource.String.Ok, (sender, args) =>
                {
                    // Just let the dialog close
                });
                alertMessage.Show();
            }
        }

        /// <summary>
        /// Polls the replication status every 500 ms by starting a new background task each round;
        /// a non-empty status is written to the dialog while it is showing, and the chain ends once
        /// the dialog reports IsDismissed.
        /// </summary>
        private void CheckDBStatus(PosProgressDialog dialog)
        {
            Task.Run(() =>
            {
                var replicationStatus = new ReplicationStatusRepository();
                var status = replicationStatus.GetLastUpdatingTableStatus();
                Activity.RunOnUiThread(() =>
                {
                    if (!string.IsNullOrEmpty(status) && dialog.IsShowing && !dialog.IsDismissed)
                    {
                        dialog.SetMessage(status);
                    }
                });

                System.Threading.Thread.Sleep(500);
                if (!dialog.IsDismissed)
                {
                    CheckDBStatus(dialog);
                }
            });
        }

        /// <summary>
        /// Done on the password keyboard submits the login; returning false leaves the default
        /// editor handling in place.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            switch (v.Id)
            {
                case Resource.Id.Password:
                    {
                        if (actionId == ImeAction.Done)
                        {
                            Login();
                        }
                        break;
                    }
            }

            return false;
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.LoginButton:
                    {
                        Login();
                        break;
                    }
            }
        }

        /// <summary>
        /// async void: called from click, editor and resume paths without waiting for the result.
        /// </summary>
        private async void Login()
        {
            var currentTerminal = AppData.TerminalGetCurrent(Activity);
            // Login needs a terminal with a known store, which replication provides; otherwise an
            // alert explains that login is not possible.
            if (currentTerminal == null || currentTerminal is UnknownTerminal || currentTerminal.Store == null || currentTerminal.Store is UnknownStore)
            {
                var alertMessage = new AlertDialog.Builder(Activity);
                alertMessage.SetMessage(Resource.String.ReplicationNotCompleteSoLoginNotPossible);
                alertMessage.SetPositiveButton(Resource.String.Ok, (sender, args) =>
                {
                    // Just let the dialog close
                });
                alertMessage.Show();
                return;
            }

            // Checked after the terminal test, so the replication alert takes priority over a
            // licence block.
            if (!canLogin)
            {
                return;
            }

			userName.RequestFocus();

            // Success is judged by the staff Login leaves on the current terminal; on failure the
            // fields stay filled and this screen remains.
            await userModel.Login(userName.Text, password.Text);

            if (AppData.TerminalGetCurrent(Activity).Staff != null && !(AppData.TerminalGetCurrent(Activity).Staff is UnknownStaff))
            {
                if (Activity is PosActivity posActivity)
                {
                    posActivity.LoggedIn();
                }

                // Credentials are cleared before leaving, so returning here shows empty fields.
                userName.Text = string.Empty;
                password.Text = string.Empty;

                var intent = new Intent();
                intent.SetClass(Activity, typeof(RetailHomeActivity));
                StartActivityForResult(intent, RetailHomeActivityRequestcode);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.LoginMenu, menu);

            // The alternative menu with the inventory entry is added only when that package is
            // installed.
            if (Utils.Utils.AppUtils.IsPackageInstalled("melrivik.omni.inventory.android", Activity))
            {
                inflater.Inflate(Resource.Menu.LoginMenuAlternative, menu);
            }
            
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.Settings:
                    {
                        var intent = new Intent();
                        intent.SetClass(Activity, typeof(Settings.SettingsActivity));
                        StartActivity(intent);
                        return true;
                    }
                // Unlike Settings, this case breaks and so also passes the item to the base
                // handler.
                case Resource.Id.Log:
                    {
                        var intent = new Intent();
                        intent.SetClass(Activity, typeof(Log.LogActivity));
                        StartActivity(intent);
                    }
                    break;

                // Launches the inventory app with ClearTop and NoHistory and finishes this
                // activity; a missing launch intent or an exception leaves this screen open, and
                // the item still counts as handled.
                case Resource.Id.MenuInventoryId:
                    {
                        var manager = Activity.PackageManager;
                        try
                        {
                            Intent intent = manager.GetLaunchIntentForPackage("melrivik.omni.inventory.android");
                            if (intent == null)
                            {
                                return true;
                            }
                            //clears it also from running apps
                            intent.AddFlags(ActivityFlags.ClearTop);
                            //doesn't show in running apps
                            intent.AddFlags(ActivityFlags.NoHistory);
                            StartActivity(intent);
                            Activity.Finish();
                            return true;
                        }
                        catch (Exception e)
                        {
                            //Indicates that the package does not exist.
                            return true;
                        }
                    }
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an OK result from RetailHomeActivity hands over to the inventory app, passing
            // on the extras it returned.
            if (resultCode == (int)Result.Ok)
            {
                if (requestCode == RetailHomeActivityRequestcode)
                {
                    var manager = Activity.PackageManager;
                    try
                    {
                        Intent intent = manager.GetLaunchIntentForPackage("melrivik.omni.inventory.android");
                        if (intent == null)
                        {
                            return;
                        }
                        //clears it also from running apps
                        intent.AddFlags(ActivityFlags.ClearTop);
                        //doesn't show in running apps
                        intent.AddFlags(ActivityFlags.NoHistory);
                        intent.PutExtras(data.Extras); // all the values that were given to you
                        StartActivity(intent);
                        Activity.Finish();
                    }
                    catch (Exception e)
                    {
                        //Indicates that the package does not exist.
                    }
                }
            }
        }
    }
}
