// Stand-in for the Android host (Xamarin.Android): android.app.Dialog. A shown dialog is held by Android.App.Device,
// which prints its title, message, items, buttons and view, and presses its buttons.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal const int Positive = -1;
        internal const int Negative = -2;

        internal string title;
        internal string message;
        internal string[] items;
        internal EventHandler<DialogClickEventArgs> itemHandler;
        internal readonly SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();
        internal View view;
        internal bool cancelable = true;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public virtual void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;
                Device.Dialogs.Add(this);
            }
        }

        public virtual void Dismiss()
        {
            IsShowing = false;
            Device.Dialogs.Remove(this);
        }

        /// <summary>
        /// Removes the dialog from the device's list just as Dismiss does, while Android's Hide
        /// only hides it and keeps it to be shown again.
        /// </summary>
        public virtual void Hide()
        {
            IsShowing = false;
            Device.Dialogs.Remove(this);
        }

        public void SetCancelable(bool flag)
        {
            cancelable = flag;
        }

        public void SetTitle(string title)
        {
            this.title = title;
        }

        internal void SetButton(int which, int textId, EventHandler<DialogClickEventArgs> handler)
        {
            buttons[which] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(Context.GetString(textId), handler);
        }

        internal void Click(int which)
        {
            if (which >= 0 ? items == null || which >= items.Length : !buttons.ContainsKey(which))
            {
                throw new InvalidOperationException("The dialog has no button or item " + which);
            }
            (which >= 0 ? itemHandler : buttons[which].Value)?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        internal void Describe(StringBuilder sb)
        {
            sb.Append("[dialog]").AppendLine(title == null ? "" : " " + title);
            if (message != null)
            {
                sb.Append("  ").AppendLine(message.Replace("\n", "\n  "));
            }
            for (int i = 0; items != null && i < items.Length; i++)
            {
                sb.Append("  ").Append(i).Append(": ").AppendLine(items[i]);
            }
            if (view != null)
            {
                view.Describe(sb, "  ");
            }
            foreach (var button in buttons)
            {
                sb.Append("  <").Append(button.Key == Positive ? "positive" : button.Key == Negative ? "negative" : "neutral")
                    .Append(": ").Append(button.Value.Key).AppendLine(">");
            }
        }
    }
}
