/*
 * Creates the accessory drivers that match the chosen accessory type and routes barcode scanning
 * and card payment work through them. The three properties are the shared state: Init fills them,
 * and each public entry point calls Init lazily from the stored "SelectedExternalAccessory"
 * preference when they are still empty. Scanned barcodes are forwarded to AppData while the
 * scanner is on. The payment, void and previous-transaction calls show a progress dialog while
 * they run, turn device errors into message dialogs and return null on failure.
 */
using Android.App;
using Android.Content;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using Infrastructure.ExternalAccessory.EFT;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using DordaVia.Infrastructure.ExternalAccessory;
using DordaVia.Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using MelriVik.Omni.Domain.Services.Pos.Log;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Dialogs;
using System;
using System.Threading.Tasks;

using EAManagement = Infrastructure.ExternalAccessory.Verifone.Point.EAManagement;
using BarcodeScanner = Infrastructure.ExternalAccessory.Verifone.Point.BarcodeScanner;
using EFT = Infrastructure.ExternalAccessory.Verifone.Point.EFT;
using Presentation.Utils;

namespace Presentation.Utils
{
    public class ExternalAccessoryManager
    {
        /// <summary>
        /// A single instance is created per Init call and passed to both the scanner and the EFT
        /// driver, so they share one management object.
        /// </summary>
        public IEAManagement EaManagement { get; set; }
        public IBarcodeScanner BarcodeScanner { get; set; }
        public IEFT Eft { get; set; }


        #region Init

        /// <summary>
        /// Any type value other than the three handled here leaves the current instances untouched.
        /// </summary>
        public void Init(ExternalAccessoryType type)
        {
            if (type == ExternalAccessoryType.None || type == ExternalAccessoryType.GenericUsbEftPinpad)
            {
                EaManagement = null;
                BarcodeScanner = null;
                Eft = null;
            }
            else if (type == ExternalAccessoryType.VerifonePointDevice)
            {
                // Management must be built first because the scanner and EFT constructors take it
                // as their argument.
                EaManagement = new EAManagement(new ExternalAccessoryLogger());
                BarcodeScanner = new BarcodeScanner(EaManagement);
                Eft = new EFT(EaManagement);
            }
        }

        #endregion

        #region Barcode scanner

        /// <summary>
        /// Being async void, callers cannot await this or catch its exceptions. The progress dialog
        /// is shown before any lazy Init, so the power-on message covers the whole setup.
        /// </summary>
        public async void StartBarcodeScanner(Context context)
        {
            var progressDialog = new PosProgressDialog(context);
            progressDialog.SetMessage(context.GetString(Resource.String.barcode_scanner_power_on));
            progressDialog.Show();
            // Lazy Init runs only when both management and scanner are null, so instances that are
            // already set are never rebuilt here.
            if (EaManagement == null && BarcodeScanner == null)
            {
                // If the preference key is missing, 0 is cast to ExternalAccessoryType and Init
                // handles whichever type that value maps to.
                Init((ExternalAccessoryType)PreferenceUtils.GetInt(context, "SelectedExternalAccessory", 0));
            }
            if (BarcodeScanner != null)
            {
                await BarcodeScanner.PowerOnScanner();
                // The handler is attached only after power-on completes. Each call adds it again,
                // so one Stop per Start keeps a scan from being reported more than once.
                BarcodeScanner.BarcodeScanned += BarcodeScannerOnBarcodeScanned;
            }

            progressDialog.Dismiss();
        }

        /// <summary>
        /// Unlike Start, this does not call Init, so it does nothing if no scanner exists yet.
        /// </summary>
        public void StopBarcodeScanner()
        {
            if (BarcodeScanner != null)
            {
                BarcodeScanner.PowerOffScanner();
                BarcodeScanner.BarcodeScanned -= BarcodeScannerOnBarcodeScanned;
            }
        }

        private void BarcodeScannerOnBarcodeScanned(string code, BarcodeType type)
        {
            AppData.ReportBarcodeScanned(code, type);
        }

        #endregion Barcode scanner

        #region EFT


        /// <summary>
        /// Returns the driver's response, or null after showing a message dialog for any exception.
        /// The progress dialog stays visible until the user closes that message, because the
        /// finally block runs after the awaited dialog.
        /// </summary>
        public async Task<PaymentResponse> RequestPaymentAsync(Context context, PaymentRequest paymentRequest)
        {
            var progressDialog = new PosProgressDialog(context);
            progressDialog.SetMessage(context.GetString(Resource.String.blocking_screen_message));
            progressDialog.Show();
            if (EaManagement == null && Eft == null)
            {
                Init((ExternalAccessoryType)PreferenceUtils.GetInt(context, "SelectedExternalAccessory", 0));
            }

            PaymentResponse response = null;
                
            try
            {
                // The empty callback discards any status text the driver reports during the
                // payment.
                response = await Eft.RequestPaymentAsync(paymentRequest, s => { });
            }
            catch (Exception exception)
            {
                if (exception is ExternalAccessoryException)
                {
                    var externalAccessoryEx = (ExternalAccessoryException)exception;
                    // A timeout while waiting for the service to link returns null without marking
                    // the transaction.
                    if (externalAccessoryEx.ErrorCode == ExternalAccessoryErrorCode.TimeoutOnWaitUntilServiceIsLinked)
                    {
                        var dialog = new AsyncDialog(context);
                        dialog.SetMessage(Resource.String.eft_payment_request_je_error)
                            .SetPositiveButton(Resource.String.ok);
                        await dialog.Show();
                        return null;
                    }

                    // A timeout while waiting for a response means the terminal may have taken the
                    // payment even though no reply came back, so the transaction is flagged before
                    // null is returned.
                    if (externalAccessoryEx.ErrorCode == ExternalAccessoryErrorCode.TimeoutOnWaitingForResponse)
                    {
                        var dialog = new AsyncDialog(context);
                        dialog.SetMessage(Resource.String.eft_payment_request_timeout_error)
                            .SetPositiveButton(Resource.String.ok);
                        await dialog.Show();

                        AppData.Transaction.CouldHaveLostPaymentData = true;

                        return null;
                    }
                }

                // Every other exception, including an ExternalAccessoryException with another
                // error code, reaches this generic message, and response stays null.
                var eftDialog = new AsyncDialog(context);
                eftDialog.SetMessage(Resource.String.eft_payment_request_error)
                    .SetPositiveButton(Resource.String.ok);
                await eftDialog.Show();
            }
            finally
            {
                // The finally block also runs on the early return null paths, so the progress
                // dialog is dismissed in every outcome.
                progressDialog.Dismiss();
            }

            return response;
        }

        /// <summary>
        /// Follows the same flow as RequestPaymentAsync with void-specific messages. The
        /// link-timeout case reuses the payment message text.
        /// </summary>
        public async Task<VoidResponse> RequestVoidAsync(Context context, VoidRequest voidRequest)
        {
            var progressDialog = new PosProgressDialog(context);
            progressDialog.SetMessage(context.GetString(Resource.String.voiding_payment_message));
            progressDialog.Show();
            if (EaManagement == null && Eft == null)
            {
                Init((ExternalAccessoryType)PreferenceUtils.GetInt(context, "SelectedExternalAccessory", 0));
            }

            VoidResponse response = null;

            try
            {
                response = await Eft.RequestVoidAsync(voidRequest, s => { });
            }
            catch (Exception exception)
            {
                if (exception is ExternalAccessoryException)
                {
                    var externalAccessoryEx = (ExternalAccessoryException)exception;
                    if (externalAccessoryEx.ErrorCode == ExternalAccessoryErrorCode.TimeoutOnWaitUntilServiceIsLinked)
                    {
                        var dialog = new AsyncDialog(context);
                        dialog.SetMessage(Resource.String.eft_payment_request_je_error)
                            .SetPositiveButton(Resource.String.ok);
                        await dialog.Show();
                        return null;
                    }

                    if (externalAccessoryEx.ErrorCode == ExternalAccessoryErrorCode.TimeoutOnWaitingForResponse)
                    {
                        var dialog = new AsyncDialog(context);
                        dialog.SetMessage(Resource.String.eft_void_request_timeout_error)
                            .SetPositiveButton(Resource.String.ok);
                        await dialog.Show();

                        // A void that times out is flagged in the same way, because the terminal
                        // may have completed it.
                        AppData.Transaction.CouldHaveLostPaymentData = true;

                        return null;
                    }
                }

                var eftDialog = new AsyncDialog(context);

                eftDialog.SetMessage(Resource.String.eft_void_request_error)
                    .SetPositiveButton(Resource.String.ok);
                await eftDialog.Show();
            }
            finally
            {
                progressDialog.Dismiss();
            }

            return response;
        }

        /// <summary>
        /// eftId defaults to an empty string and is passed on unchanged. No error codes are
        /// distinguished here, so any failure shows a single message and returns null.
        /// </summary>
        public async Task<GetTransactionResponse> GetPreviousTransactionAsync(Context context, string eftId = "")
        {
            var progressDialog = new PosProgressDialog(context);
            progressDialog.SetMessage(context.GetString(Resource.String.wait_retrieving_data));
            progressDialog.Show();
            if (EaManagement == null && Eft == null)
            {
                Init((ExternalAccessoryType)PreferenceUtils.GetInt(context, "SelectedExternalAccessory", 0));
            }

            GetTransactionResponse response = null;

            try
            {
                response = await Eft.TransactionGetPreviousPaymentAsync(eftId);
            }
            catch (Exception)
            {
                var dialog = new AsyncDialog(context);
                dialog.SetMessage(Resource.String.eft_get_last_transaction_error)
                    .SetPositiveButton(Resource.String.ok);
                await dialog.Show();
            }
            finally
            {
                progressDialog.Dismiss();
            }

            return response;
        }

        #endregion

        #region helpers

        /// <summary>
        /// Adapter handed to EAManagement so that driver log lines are stored through the app's own
        /// log service.
        /// </summary>
        class ExternalAccessoryLogger : ILogger
        {
            private LogService logService;

            public async Task Log(LogLevel logLevel, LogType logType, string message)
            {
                // The service and its repository are created on the first log call and reused for
                // every call after that.
                if (logService == null)
                    logService = new LogService(new LogRepository());

                // Save failures are swallowed so that a logging error never propagates into the
                // accessory driver that called Log.
                try
                {
                    await logService.SaveAsync(new Log { Message = message, LogLevel = logLevel, LogType = logType });
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
    }
}
