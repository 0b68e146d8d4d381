// Stand-in for the Android host (Xamarin.Android): android.widget.PopupMenu. While shown, the device lists its
// items and can choose one (Showing, PickItem).
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class PopupMenu : Java.Lang.Object
    {
        private readonly Context context;
        private readonly Menu menu = new Menu();
        private IOnMenuItemClickListener menuItemClickListener;

        /// <summary>
        /// The anchor is ignored here; Android places the popup against it.
        /// </summary>
        public PopupMenu(Context context, View anchor)
        {
            this.context = context;
        }

        internal static PopupMenu Showing { get; private set; }

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener)
        {
            menuItemClickListener = listener;
        }

        public void Inflate(int menuRes)
        {
            new MenuInflater(context).Inflate(menuRes, menu);
        }

        public void Show()
        {
            Showing = this;
        }

        internal void Dismiss()
        {
            if (Showing == this)
            {
                Showing = null;
            }
        }

        // The device chooses the item with this id; false if the menu has no such visible item.
        internal bool PickItem(int itemId)
        {
            MenuItem item = menu.Items.Find(i => i.ItemId == itemId && i.Visible);
            if (item == null)
            {
                return false;
            }
            Dismiss();
            menuItemClickListener?.OnMenuItemClick(item);
            return true;
        }

        internal void Describe(StringBuilder sb, string indent)
        {
            sb.Append(indent).AppendLine("PopupMenu");
            foreach (MenuItem item in menu.Items.FindAll(i => i.Visible))
            {
                sb.Append(indent).Append("  #").Append(Device.Resources.IdName(item.ItemId)).Append(' ').AppendLine(TextView.Quote(item.Title ?? ""));
            }
        }

        public interface IOnMenuItemClickListener
        {
            bool OnMenuItemClick(IMenuItem item);
        }
    }
}
