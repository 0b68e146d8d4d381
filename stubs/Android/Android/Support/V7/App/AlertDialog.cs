// Stand-in for the Android host (Xamarin.Android): android.support.v7.app.AlertDialog and its Builder.
using System;
using Android.Content;
using Android.Views;

namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(int titleId)
            {
                dialog.title = dialog.Context.GetString(titleId);
                return this;
            }

            public Builder SetTitle(string title)
            {
                dialog.title = title;
                return this;
            }

            public Builder SetMessage(int messageId)
            {
                dialog.message = dialog.Context.GetString(messageId);
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.message = message;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.items = items;
                dialog.itemHandler = handler;
                return this;
            }

            public Builder SetView(View view)
            {
                dialog.view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                dialog.cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.SetButton(Positive, textId, handler);
                return this;
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.SetButton(Negative, textId, handler);
                return this;
            }

            public AlertDialog Create()
            {
                return dialog;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }
}
