/*
 * Lets the user choose which external accessory type the app uses and, for the networked type,
 * edit its IP address and two ports and run register, unregister and connection-test actions. The
 * spinner position is the shared key: it indexes externalAccessoryTypes, its type is stored under
 * the "SelectedExternalAccessory" preference, and LoadValues and SaveValues both read it to decide
 * which fields apply. Values flow from the accessory manager into the fields when loaded and back
 * into it in SaveValues. SaveValues runs on pause and before every button action, so each action
 * sees what is currently typed.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Presentation.Activities.Base;
using System.Collections.Generic;
using System.Timers;
using Android.App;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using Infrastructure.ExternalAccessory.Verifone.Point;
using Presentation.Dialogs;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;

namespace Presentation.Activities.Settings
{
    public class ExternalAccessorySettingsFragment : PosFragment, AdapterView.IOnItemSelectedListener, View.IOnClickListener
    {      
        /// <summary>
        /// Spinner positions map to these types by index, so this list and the labels built below
        /// must stay in the same order; position 0 is None.
        /// </summary>
        private List<ExternalAccessoryType> externalAccessoryTypes;
        private Spinner spinner;
        private TextView ipAddressTitle;
        private TextView portTitle;
        private TextView secondaryPortTitle;
        private TextView ipAddress;
        private EditText port;
        private EditText secondaryPort;
        private ColoredButton register;
        private ColoredButton unregister;
        private ColoredButton testConnection;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = ViewUtils.Inflate(inflater, Resource.Layout.externalAccessory, null);

            ipAddressTitle = root.FindViewById<TextView>(Resource.Id.ipAddressTitle);
            portTitle = root.FindViewById<TextView>(Resource.Id.portTitle);
            secondaryPortTitle = root.FindViewById<TextView>(Resource.Id.secondaryPortTitle);
            ipAddress = root.FindViewById<EditText>(Resource.Id.ipAddress);
            port = root.FindViewById<EditText>(Resource.Id.port);
            secondaryPort = root.FindViewById<EditText>(Resource.Id.secondaryPort);               
            register = root.FindViewById<ColoredButton>(Resource.Id.register);
            unregister = root.FindViewById<ColoredButton>(Resource.Id.unregister);
            testConnection = root.FindViewById<ColoredButton>(Resource.Id.test);
            register.SetOnClickListener(this);
            unregister.SetOnClickListener(this);
            testConnection.SetOnClickListener(this);

            externalAccessoryTypes = new List<ExternalAccessoryType>
            {
                ExternalAccessoryType.None,
                ExternalAccessoryType.VerifoneUnattended,
                ExternalAccessoryType.VerifonePoint
            };
            // Display labels for the spinner, in the same order as externalAccessoryTypes: label i
            // stands for type i of that list.
            List<string> types = new List<string> {GetString(Resource.String.disable), GetString(Resource.String.unattended), GetString(Resource.String.attended) };
            spinner = root.FindViewById<Spinner>(Resource.Id.externalAccessoryTypeSpinner);
            var dataAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, types);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = dataAdapter;
            
            // The stored preference is an int cast back to the enum, with 0 as the default when
            // nothing was saved; any stored value not in the list falls back to position 0.
            var externalAccessoryType = (ExternalAccessoryType)PreferenceUtils.GetInt(Activity,"SelectedExternalAccessory",0);
           
            if (externalAccessoryTypes.Contains(externalAccessoryType))
                spinner.SetSelection(externalAccessoryTypes.IndexOf(externalAccessoryType));
            else
                spinner.SetSelection(0);
            // The listener is attached only on the next line, so the fields for the restored type
            // are set up by this direct call.
            LoadValues();

            spinner.OnItemSelectedListener = this;
            return root;
        }

        public override void OnPause()
        {
            // Pushes the typed IP address and ports into the accessory manager whenever the
            // fragment leaves the foreground.
            SaveValues();
            base.OnPause();
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            // The chosen type is persisted here rather than in SaveValues, then LoadValues
            // refreshes the fields for it.
            ExternalAccessoryType selectedType = externalAccessoryTypes[spinner.SelectedItemPosition];
            PreferenceUtils.SetInt(Activity, "SelectedExternalAccessory",(int)selectedType);
            LoadValues();
        }

        public void OnNothingSelected(AdapterView parent)
        {
           
        }

        /// <summary>
        /// Shows the network fields and action buttons only for the networked type; None and the
        /// unattended type hide all nine views and return early. For the networked type the manager
        /// is initialised with that type before its IP address and ports are read, and the ports
        /// are shown as their integer text.
        /// </summary>
        private void LoadValues()
        {
            ExternalAccessoryType selectedType = externalAccessoryTypes[spinner.SelectedItemPosition];
            if (selectedType == ExternalAccessoryType.None ||
                selectedType == ExternalAccessoryType.VerifoneUnattended)
            {
                ipAddressTitle.Visibility = ViewStates.Gone;
                portTitle.Visibility = ViewStates.Gone;
                secondaryPortTitle.Visibility = ViewStates.Gone;
                ipAddress.Visibility = ViewStates.Gone;
                port.Visibility = ViewStates.Gone;
                secondaryPort.Visibility = ViewStates.Gone;
                register.Visibility = ViewStates.Gone;
                unregister.Visibility = ViewStates.Gone;
                testConnection.Visibility = ViewStates.Gone;
                return;
            }
            if (selectedType == ExternalAccessoryType.VerifonePoint)
            {
                // Init runs before the cast and reads below, so the fields show the manager's
                // values after initialisation, replacing whatever the fields held before.
                AppData.ExternalAccessoryManager.Init(selectedType);
                ipAddress.Text = (((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint).IPAddress;
                port.Text = ((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint.MainPort.ToString();
                secondaryPort.Text = ((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint.SecondaryPort.ToString();
                ipAddressTitle.Visibility = ViewStates.Visible;
                portTitle.Visibility = ViewStates.Visible;
                secondaryPortTitle.Visibility = ViewStates.Visible;
                ipAddress.Visibility = ViewStates.Visible;
                port.Visibility = ViewStates.Visible;
                secondaryPort.Visibility = ViewStates.Visible;
                register.Visibility = ViewStates.Visible;
                unregister.Visibility = ViewStates.Visible;
                testConnection.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Initialises the manager with the selected type on every call, for all three types, and
        /// only for the networked type copies the field contents back. A port that does not parse
        /// as an int, for example "80a" or an empty field, leaves the manager's previous port
        /// unchanged, while the IP address text is always copied as it stands.
        /// </summary>
        private void SaveValues()
        {
            var externalAccessoryType = externalAccessoryTypes[spinner.SelectedItemPosition];

            AppData.ExternalAccessoryManager.Init(externalAccessoryType);
            if (externalAccessoryType == ExternalAccessoryType.VerifonePoint)
            {
                ((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint.IPAddress = ipAddress.Text;
                int mainPort;
                if (int.TryParse(port.Text, out mainPort))
                    ((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint.MainPort = mainPort;
                int secondaryPortNumber;
                if (int.TryParse(secondaryPort.Text, out secondaryPortNumber))
                    ((EAManagement)AppData.ExternalAccessoryManager.EaManagement).VerifonePoint.SecondaryPort = secondaryPortNumber;
            }
        }

        /// <summary>
        /// Saves first so registration uses the typed connection settings, then shows a progress
        /// dialog until RegisterDeviceAsync completes and reports success or failure in an OK
        /// dialog. The callback receives a pin and shows it in the progress dialog through the
        /// pinCode format string; it goes through RunOnUiThread because Android views may only be
        /// changed on the UI thread.
        /// </summary>
        private async void RegisterDevice()
        {
            SaveValues();
            PosProgressDialog progressDialog = new PosProgressDialog(Activity);
            progressDialog.Show();
            var result = await AppData.ExternalAccessoryManager.EaManagement.RegisterDeviceAsync((pin) =>
            {
                Activity.RunOnUiThread(() => progressDialog.SetMessage(string.Format(GetString(Resource.String.pinCode), pin)));
            });
            progressDialog.Hide();

            var dialog = new MelriVik.Omni.GUIExtensions.Android.Dialog.AsyncDialog(Activity);
            dialog.SetPositiveButton(Resource.String.dialog_ok);
            if (result)
                dialog.SetMessage(Resource.String.registerDeviceSuccess);
            else
                dialog.SetMessage(Resource.String.registerDeviceFailed);
            await dialog.Show();
        }

        /// <summary>
        /// Same sequence as RegisterDevice but with a fixed waiting message; the callback passed to
        /// UnregisterDeviceAsync ignores its argument.
        /// </summary>
        private async void UnregisterDevice()
        {
            SaveValues();
            var progressDialog = new PosProgressDialog(Activity);
            progressDialog.SetMessage(GetString(Resource.String.waitingForUnregister));
            progressDialog.Show();
            var result = await AppData.ExternalAccessoryManager.EaManagement.UnregisterDeviceAsync((s) =>
            {

            });
            progressDialog.Hide();

            var dialog = new MelriVik.Omni.GUIExtensions.Android.Dialog.AsyncDialog(Activity);
            dialog.SetPositiveButton(Resource.String.dialog_ok);
            if (result)
                dialog.SetMessage(Resource.String.unregisterDeviceSuccess);
            else
                dialog.SetMessage(Resource.String.unregisterDeviceFailed);
            await dialog.Show();
        }

        /// <summary>
        /// Saves, then awaits GetConnectionStatusAsync behind a progress dialog; any status other
        /// than ConnectionStatus.OK is reported as a failure.
        /// </summary>
        private async void TestConnection()
        {
            SaveValues();
            var progressDialog = new PosProgressDialog(Activity);
            progressDialog.SetMessage(GetString(Resource.String.waitingForTestConnection));
            progressDialog.Show();
            var result = await AppData.ExternalAccessoryManager.EaManagement.GetConnectionStatusAsync();
            progressDialog.Hide();

            var dialog = new MelriVik.Omni.GUIExtensions.Android.Dialog.AsyncDialog(Activity);
            dialog.SetPositiveButton(Resource.String.dialog_ok);
            if (result == ConnectionStatus.OK)
                dialog.SetMessage(Resource.String.testConnectionSuccess);
            else
                dialog.SetMessage(Resource.String.testConnectionFailed);
            await dialog.Show();
        }

        /// <summary>
        /// One listener serves all three buttons and dispatches on the view id. The handlers are
        /// async void, so each click starts its operation and returns at once. The buttons are only
        /// visible for the networked type, because LoadValues hides them otherwise.
        /// </summary>
        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.register:
                    RegisterDevice();
                    break;
                case Resource.Id.unregister:
                    UnregisterDevice();
                    break;
                case Resource.Id.test:
                    TestConnection();
                    break;
            }
        }
    }
}
