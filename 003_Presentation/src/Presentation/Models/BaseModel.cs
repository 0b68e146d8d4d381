/*
 * Gives every model the shared plumbing for a screen: a context for resources and broadcasts, an
 * optional refresh indicator, and one error path. Service calls run through CallServiceAsync,
 * which keeps a non-cancelable progress dialog up while the call runs. Failures go to
 * HandleUIExceptionAsync, which logs them, unwraps to the innermost exception, and, if both the
 * caller and the model allow it, shows a network or generic message. Callers get a null result
 * instead of an exception.
 */
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.Content;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using MelriVik.Omni.Domain.Services.Pos.Log;
using MelriVik.Omni.GUIExtensions.Android.Dialog;
using Presentation.Dialogs;
using Presentation.Utils;

namespace Presentation.Models
{
    // What the models share: the screen they work for, its refresh indicator, broadcasts, and errors shown to
    // the user (when the model is made to show them) and written to the log.
    public abstract class BaseModel
    {
        private readonly IRefreshListener refreshListener;
        /// <summary>
        /// Fixed per model: when false, errors are only logged, even where a caller asks for a
        /// dialog.
        /// </summary>
        private readonly bool showErrorDialogs;

        protected BaseModel(Context context, IRefreshListener refreshListener, bool showErrorDialogs)
        {
            Context = context;
            this.refreshListener = refreshListener;
            this.showErrorDialogs = showErrorDialogs;
        }

        protected Context Context { get; }

        protected void SendBroadcast(string action)
        {
            BroadcastUtils.SendBroadcast(Context, action);
        }

        protected void ShowIndicator(bool show)
        {
            refreshListener?.ShowIndicator(show);
        }

        protected async void ShowDialog(int messageId, Action closed)
        {
            // Because the method is async void, the caller cannot await it; closed runs only once
            // the dialog's task has completed.
            await ShowDialogAsync(messageId);
            closed?.Invoke();
        }

        protected Task ShowDialogAsync(int messageId)
        {
            return ShowDialogAsync(Context.GetString(messageId));
        }

        protected void HandleUIException(Exception ex, bool showDialog = true)
        {
            // The task is not awaited, so this returns before the user has answered the dialog.
            HandleUIExceptionAsync(ex, showDialog);
        }

        protected async Task HandleUIExceptionAsync(Exception ex, bool showDialog = true)
        {
            LogError(ex);
            if (showDialog && showErrorDialogs)
            {
                // The message is chosen from the innermost exception, so a network failure wrapped
                // in another exception still gets the network text.
                await ShowDialogAsync(ErrorMessage(GetInnerException(ex)));
            }
        }

        // Runs the service call behind a progress dialog; on an error the user is told and the result is null.
        protected async Task<T> CallServiceAsync<T>(int progressMessageId, Func<Task<T>> call) where T : class
        {
            var progressDialog = new PosProgressDialog(Context);
            progressDialog.SetMessage(Context.GetString(progressMessageId));
            progressDialog.Show();
            try
            {
                return await call();
            }
            catch (Exception ex)
            {
                // This is awaited before the finally block runs, so the progress dialog stays up
                // under the error dialog until the user closes it.
                await HandleUIExceptionAsync(ex);
                return null;
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        protected void LogError(Exception ex)
        {
            // SaveAsync is not awaited, so the log write goes on while the caller carries on.
            new LogService(new LogRepository()).SaveAsync(new Log
            {
                Message = ex.Message,
                Stacktrace = ex.ToString(),
                LogLevel = LogLevel.Error,
                LogType = LogType.Application
            });
        }

        protected Exception GetInnerException(Exception ex)
        {
            // For example, an AggregateException wrapping an HttpRequestException that wraps a
            // SocketException gives the SocketException.
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            return ex;
        }

        private string ErrorMessage(Exception ex)
        {
            // OperationCanceledException also catches TaskCanceledException, which HttpClient
            // throws when a request times out.
            if (ex is HttpRequestException || ex is SocketException || ex is OperationCanceledException || ex is TimeoutException)
            {
                return Context.GetString(Resource.String.BaseModelNetworkCommunicationError);
            }
            return string.Format(Context.GetString(Resource.String.BaseModelGenericError), ex.Message);
        }

        private Task ShowDialogAsync(string message)
        {
            return new AsyncDialog(Context).SetMessage(message).SetPositiveButton(Resource.String.ok).Show();
        }
    }
}
