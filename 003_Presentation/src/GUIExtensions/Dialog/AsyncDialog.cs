// The maker's GUI extension library (MelriVik.Omni.GUIExtensions): an alert dialog whose Show() can be awaited
// for the button pressed.
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace MelriVik.Omni.GUIExtensions.Android.Dialog
{
    public class AsyncDialog
    {
        /// <summary>
        /// Completes once, with the first button pressed; Show hands out this same task.
        /// </summary>
        private readonly TaskCompletionSource<PosDialogResult> result = new TaskCompletionSource<PosDialogResult>();

        public enum PosDialogResult
        {
            Positive,
            Negative,
            /// <summary>
            /// An alias: Sucess and Positive are the same value.
            /// </summary>
            Sucess = Positive
        }

        public AsyncDialog(Context context)
        {
            // Not cancelable, so back or a tap outside can't close the dialog without a button,
            // which would leave the task waiting forever.
            Builder = new AlertDialog.Builder(context).SetCancelable(false);
        }

        protected AlertDialog.Builder Builder { get; }

        public AsyncDialog SetTitle(int titleId)
        {
            Builder.SetTitle(titleId);
            return this;
        }

        public AsyncDialog SetTitle(string title)
        {
            Builder.SetTitle(title);
            return this;
        }

        public AsyncDialog SetMessage(int messageId)
        {
            Builder.SetMessage(messageId);
            return this;
        }

        public AsyncDialog SetMessage(string message)
        {
            Builder.SetMessage(message);
            return this;
        }

        public AsyncDialog SetPositiveButton(int textId)
        {
            // TrySetResult, not SetResult: once a result is set, a later press keeps it and throws
            // nothing.
            Builder.SetPositiveButton(textId, (sender, args) => result.TrySetResult(PosDialogResult.Positive));
            return this;
        }

        public AsyncDialog SetNegativeButton(int textId)
        {
            Builder.SetNegativeButton(textId, (sender, args) => result.TrySetResult(PosDialogResult.Negative));
            return this;
        }

        public Task<PosDialogResult> Show()
        {
            // Returns at once; awaiting the task waits for a button press.
            Builder.Show();
            return result.Task;
        }
    }
}
