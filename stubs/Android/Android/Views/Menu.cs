// Stand-in for the Android host (Xamarin.Android): the host's menu and menu item (options and popup menus).
using System.Collections.Generic;

namespace Android.Views
{
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem FindItem(int id)
        {
            return Items.Find(i => i.ItemId == id);
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title)
        {
            ItemId = id;
            Title = title;
        }

        public int ItemId { get; }

        internal string Title { get; }

        internal bool Visible { get; set; } = true;

        public IMenuItem SetIcon(int iconRes)
        {
            return this;
        }
    }
}
