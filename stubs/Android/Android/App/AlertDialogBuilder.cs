// Stand-in for the Android host (Xamarin.Android): what the Builders of android.app.AlertDialog and
// android.support.v7.app.AlertDialog share.
using System;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public abstract class AlertDialogBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertDialogBuilder<TBuilder, TDialog>
        where TDialog : Dialog
    {
        private readonly TDialog dialog;

        protected AlertDialogBuilder(TDialog dialog)
        {
            this.dialog = dialog;
        }

        public TBuilder SetTitle(int titleId)
        {
            dialog.title = dialog.Context.GetString(titleId);
            return (TBuilder)this;
        }

        public TBuilder SetTitle(string title)
        {
            dialog.title = title;
            return (TBuilder)this;
        }

        public TBuilder SetMessage(int messageId)
        {
            dialog.message = dialog.Context.GetString(messageId);
            return (TBuilder)this;
        }

        public TBuilder SetMessage(string message)
        {
            dialog.message = message;
            return (TBuilder)this;
        }

        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            dialog.items = items;
            dialog.itemHandler = handler;
            return (TBuilder)this;
        }

        public TBuilder SetView(View view)
        {
            dialog.view = view;
            return (TBuilder)this;
        }

        public TBuilder SetCancelable(bool cancelable)
        {
            dialog.cancelable = cancelable;
            return (TBuilder)this;
        }

        public TBuilder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
        {
            dialog.SetButton(Dialog.Positive, textId, handler);
            return (TBuilder)this;
        }

        public TBuilder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
        {
            dialog.SetButton(Dialog.Negative, textId, handler);
            return (TBuilder)this;
        }

        /// <summary>
        /// Every call returns the one dialog passed to the constructor, which the setters have
        /// already written into. On Android, each Create builds a new dialog.
        /// </summary>
        public TDialog Create()
        {
            return dialog;
        }

        public TDialog Show()
        {
            dialog.Show();
            return dialog;
        }
    }
}
