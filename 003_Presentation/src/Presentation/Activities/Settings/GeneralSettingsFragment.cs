/*
 * Edits the general settings: store and terminal ids, update frequency, batch size, service URL
 * and timeout, plus language and decimal-format spinners, a server ping and a database clear. Text
 * fields are read from preferences in OnResume and written back in OnPause, while the two spinners
 * save their choice as soon as it changes. Edits to the store id, terminal id or URL set
 * urlChanged, which GoBack checks before offering to clear the local database and finishing the
 * activity. ClearDB resets that flag together with the replication state.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Presentation.Activities.Base;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Android.Support.V7.App;
using Android.Support.V4.App;
using Android.Content;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Presentation.Views;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using BaseDecimalUtils = MelriVik.Omni.Domain.DataModel.Base.Utils.DecimalUtils;
using OmniUtils = MelriVik.Omni.Infrastructure.Data.Omniservice.Utils.Utils;
using Environment = System.Environment;

namespace Presentation.Activities.Settings
{
    public class GeneralSettingsFragment : PosFragment, View.IOnClickListener, Android.Text.ITextWatcher, AdapterView.IOnItemSelectedListener
    {
        /// <summary>
        /// Pairs a spinner label with the decimal format it selects; the spinner position indexes
        /// supportedDecimalFormats.
        /// </summary>
        private class ApplicationDecimalFormat
        {
            public string Name { get; set; }
            public BaseDecimalUtils.DecimalFormat DecimalFormat { get; set; }
        }

        /// <summary>
        /// Set by any text change in the store id, terminal id or URL field while the watchers are
        /// attached, and cleared only by ClearDB.
        /// </summary>
        private bool urlChanged;

        private EditText storeId;
        private EditText terminalId;
        private EditText updateFrequency;
        private EditText batchSize;
        private EditText url;
        private EditText timeout;
        private TextView version;
        private Spinner languageSpinner;
        private Spinner decimalFormatSpinner;
        private List<ApplicationDecimalFormat> supportedDecimalFormats;

        public static GeneralSettingsFragment NewInstance() => new GeneralSettingsFragment();

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            var root = ViewUtils.Inflate (inflater, Resource.Layout.settings, null);
            // The order here is the spinner order, so OnItemSelected can map a position straight
            // back to a format.
            supportedDecimalFormats = new List<ApplicationDecimalFormat>
            {
                new ApplicationDecimalFormat {Name = "Decimal comma (1.234.567,89)", DecimalFormat = BaseDecimalUtils.DecimalFormat.DecimalComma},
                new ApplicationDecimalFormat {Name = "Decimal point (1,234,567.89)", DecimalFormat = BaseDecimalUtils.DecimalFormat.DecimalPoint}
            };

            storeId = root.FindViewById<EditText> (Resource.Id.storeId);
			terminalId = root.FindViewById<EditText> (Resource.Id.terminalId);
			updateFrequency = root.FindViewById<EditText> (Resource.Id.updateFrequency);
			batchSize = root.FindViewById<EditText> (Resource.Id.batchSize);
			url = root.FindViewById<EditText> (Resource.Id.url);
			timeout = root.FindViewById<EditText> (Resource.Id.timeout);
			version = root.FindViewById<TextView> (Resource.Id.version);
			languageSpinner = root.FindViewById<Spinner>(Resource.Id.settingsLanguageSpinner);
            var languageDataAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, LocaleUtils.SupportedLanguages.Select(x => x.Name).ToList());
            languageDataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            languageSpinner.Adapter = languageDataAdapter;
            var currentLanguage = LocaleUtils.GetLanguage(Activity);
            // The current language code is looked up in SupportedLanguages and the spinner is set
            // to its index; passing false selects without animation.
            languageSpinner.SetSelection(LocaleUtils.SupportedLanguages.IndexOf(LocaleUtils.SupportedLanguages.FirstOrDefault(x => x.Code == currentLanguage)), false);
			languageSpinner.OnItemSelectedListener = this;

            decimalFormatSpinner = root.FindViewById<Spinner>(Resource.Id.settingsDecimalFormatSpinner);
            var decimalDataAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, supportedDecimalFormats.Select(x => x.Name).ToList());
            decimalDataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            decimalFormatSpinner.Adapter = decimalDataAdapter;
            var currentDecimalFormat = DecimalUtils.GetDecimalFormat(Activity);
            // Same lookup for the stored decimal format, matched on the enum value rather than on
            // the label.
            decimalFormatSpinner.SetSelection(supportedDecimalFormats.IndexOf(supportedDecimalFormats.FirstOrDefault(x => x.DecimalFormat == currentDecimalFormat)), false);
            decimalFormatSpinner.OnItemSelectedListener = this;

            root.FindViewById<ColoredButton>(Resource.Id.settingsPingServerButton).SetOnClickListener(this);
            root.FindViewById<ColoredButton>(Resource.Id.clearDb).SetOnClickListener(this);
            return root;
		}

		public override void OnResume ()
		{
			base.OnResume ();
            // Package info supplies the VersionName and VersionCode shown in the version text
            // below.
            var packageInfo = Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0);
			// Each field falls back to a built-in default when its preference has never been
			// saved; numeric preferences are shown as their integer text.
			storeId.Text = PreferenceUtils.GetString (Activity, "StoreId", "S0001");
			terminalId.Text = PreferenceUtils.GetString (Activity, "TerminalId", "P0032");
			updateFrequency.Text = PreferenceUtils.GetInt (Activity, "UpdateFrequency", 60).ToString ();
			batchSize.Text = PreferenceUtils.GetInt (Activity, "BatchSize", 10000).ToString ();
			url.Text = PreferenceUtils.GetString (Activity, "Url", "http://posservice.example/PosService/appjson.svc");
			timeout.Text = PreferenceUtils.GetInt (Activity, "Timeout", 20).ToString ();
            
			version.Text = string.Format (Activity.GetString (Resource.String.version), packageInfo.VersionName) + Environment.NewLine +
				string.Format (Activity.GetString (Resource.String.build), packageInfo.VersionCode);

			//Don't add the listener earlier, as setting text would trigger the listener and it would assume that the url was changed
            storeId.AddTextChangedListener(this);
            terminalId.AddTextChangedListener(this);
            url.AddTextChangedListener(this);            
		}

		public override void OnPause ()
		{
			// The watchers are removed so that the next OnResume, which adds them again, does not
			// register a second copy on each field.
			storeId.RemoveTextChangedListener (this);
			terminalId.RemoveTextChangedListener (this);
			url.RemoveTextChangedListener (this);

			int newUpdateFrequency = 0;
            bool updateFrequencyIsNumber = int.TryParse (updateFrequency.Text, out newUpdateFrequency);

            int newBatchSize = 0;
            bool batchSizeIsNumber = int.TryParse (batchSize.Text, out newBatchSize);

			int newTimeout = 0;
            bool timeoutIsNumber = int.TryParse (timeout.Text, out newTimeout);

            // Nothing is saved unless all three numeric fields parse, so a single bad entry, for
            // example a batch size of "abc", also discards the edits to store id, terminal id and
            // URL.
            if (updateFrequencyIsNumber && batchSizeIsNumber && timeoutIsNumber)
            {
                PreferenceUtils.SetString(Activity, "StoreId", storeId.Text);
                PreferenceUtils.SetString(Activity, "TerminalId", terminalId.Text);
                PreferenceUtils.SetInt(Activity, "UpdateFrequency", newUpdateFrequency);
                PreferenceUtils.SetInt(Activity, "BatchSize", newBatchSize);
                PreferenceUtils.SetString(Activity, "Url", url.Text);
                PreferenceUtils.SetInt(Activity, "Timeout", newTimeout);
            }
			
			base.OnPause ();
		}

		public void AfterTextChanged (IEditable s)
		{
			
		}

		public void BeforeTextChanged (ICharSequence s, int start, int count, int after)
		{
			
		}

		/// <summary>
		/// One watcher is shared by all three fields, so an edit in any of them sets the flag, not
		/// just URL edits.
		/// </summary>
		public void OnTextChanged (ICharSequence s, int start, int before, int count)
		{
			urlChanged = true;
		}

		/// <summary>
		/// Shows a non-cancelable progress dialog and deletes and recreates the database tables on
		/// a background thread. It then resets the replication state: the in-memory
		/// InitialReplicationDone flag, a LastReplication value of 0 and FullReplicationDone false.
		/// </summary>
		private async Task ClearDB()
		{
			var clearDatabaseProgressDialog = new ProgressDialog(Activity);
			clearDatabaseProgressDialog.SetCancelable (false);
			clearDatabaseProgressDialog.SetTitle (Resources.GetString (Resource.String.clearDb));
			clearDatabaseProgressDialog.SetMessage (Resources.GetString (Resource.String.clearingDb));
            clearDatabaseProgressDialog.SetCancelable(false);
			clearDatabaseProgressDialog.Show ();

			await Task.Run (() =>
				{
					// Exceptions from deleting or recreating the tables are caught here, so the
					// state reset and the dialog dismissal below still run.
					try 
					{
						DB.DeleteDB();
						DB.CreateTables("");
					} 
					catch (System.Exception) 
					{

					}					
				});

			AppData.InitialReplicationDone = false;
			PreferenceUtils.SetLong (Activity, "LastReplication", 0);
			PreferenceUtils.SetBool (Activity, "FullReplicationDone", false);
			// Clearing urlChanged means GoBack will not ask again once the database has been
			// cleared.
			urlChanged = false;

			clearDatabaseProgressDialog.Dismiss ();
		}

		public async void OnClick (View v)
		{
			switch (v.Id)
			{
				case Resource.Id.settingsPingServerButton:
					// The web service is initialised with the URL currently typed rather than the
					// saved preference, so the ping tests the unsaved entry.
					OmniUtils.InitWebService (Presentation.Utils.Utils.DeviceUtils.GetDeviceId (Activity.ContentResolver), OmniUtils.AppType.MobilePOS, url.Text, 0, "en");			
					var pingProgressDialog = new ProgressDialog(Activity);
					pingProgressDialog.SetCancelable (false);
					pingProgressDialog.SetTitle (Resources.GetString (Resource.String.pingServer));
					pingProgressDialog.SetMessage (Resources.GetString (Resource.String.pingingServer));
					pingProgressDialog.SetCancelable (false);
					pingProgressDialog.Show ();

					var utils = new OmniUtils ();
					var pingResult = string.Empty;
					try 
					{
						// PingServer runs off the UI thread; if it throws, the exception message
						// is shown in place of a result.
						pingResult = await Task.Run(() => utils.PingServer());
					} 
					catch (System.Exception ex) 
					{
						pingResult = ex.Message;
					}
							
					pingProgressDialog.Dismiss ();

					new AlertDialog.Builder (Activity)
                        .SetMessage(pingResult)
                        .SetPositiveButton(Resource.String.dialog_ok, (sender, args) => { })
						.Show ();
					break;

                // Clearing from this button leaves the activity open, unlike the yes path in
                // GoBack.
                case Resource.Id.clearDb:
					await ClearDB ();
					break;
            }
		}

		public void OnItemSelected(AdapterView parent, View view, int position, long id)
		{
			// Both spinners share this listener, so the parent's id tells them apart; position
			// indexes the same list each adapter was built from.
			switch (parent.Id)
			{
				case Resource.Id.settingsLanguageSpinner:
					var selectedLanguage = LocaleUtils.SupportedLanguages[position];
					// The locale is stored at once, but as the dialog tells the user, it only
					// applies after a restart.
					LocaleUtils.SetLocale(Activity, selectedLanguage.Code);
                    var message = new AlertDialog.Builder(Activity);
                    message.SetMessage(Resource.String.changesAppliedAfterRestart);
                    message.SetPositiveButton(Resource.String.okBrackets, (sender, args) => { });
                    message.Show();
                    break;
                case Resource.Id.settingsDecimalFormatSpinner:
                    var decimalFormat = supportedDecimalFormats[position];
                    DecimalUtils.SetDecimalFormat(Activity, decimalFormat.DecimalFormat);
                    break;
			}
		}

		public void OnNothingSelected(AdapterView parent)
		{
			
		}

        /// <summary>
        /// If a watched field has been edited and no ClearDB has run since, asks whether to clear
        /// the database. On yes the activity finishes only after ClearDB completes; on no it
        /// finishes immediately; with no edits it finishes directly.
        /// </summary>
        public void GoBack()
		{
			if(urlChanged)
			{
				var alert = new AlertDialog.Builder(Activity);
				alert.SetMessage (Resource.String.urlChanged);
				alert.SetPositiveButton (Resource.String.yes, async (sender, args) =>
					{
						await ClearDB ();
						Activity.Finish();
					});
				alert.SetNegativeButton (Resource.String.no, (sender, args) =>
					{
						Activity.Finish();
					});
				alert.Show ();
			}
			else
				Activity.Finish();
		}
	}
}
