// Stand-in for the Android host (Xamarin.Android): android.support.v4.widget.DrawerLayout. Its first child is the
// content; the children after it are the drawer, shown only while the drawer is open.
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        private readonly List<IDrawerListener> drawerListeners = new List<IDrawerListener>();
        private bool open;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        private global::Android.Views.View Drawer
        {
            get { return children.Count > 1 ? children[children.Count - 1] : null; }
        }

        public void AddDrawerListener(IDrawerListener listener)
        {
            drawerListeners.Add(listener);
        }

        public void RemoveDrawerListener(IDrawerListener listener)
        {
            drawerListeners.Remove(listener);
        }

        public bool IsDrawerOpen(int drawerGravity)
        {
            // Gravity is ignored; Android reports only the drawer at that gravity.
            return open;
        }

        public void OpenDrawer(int gravity)
        {
            if (open)
            {
                return;
            }
            // Opens at once and notifies listeners right away; Android animates first and calls
            // OnDrawerOpened when the slide ends.
            open = true;
            foreach (IDrawerListener listener in drawerListeners.ToArray())
            {
                listener.OnDrawerOpened(Drawer);
            }
        }

        public void CloseDrawer(int gravity)
        {
            if (!open)
            {
                return;
            }
            open = false;
            foreach (IDrawerListener listener in drawerListeners.ToArray())
            {
                listener.OnDrawerClosed(Drawer);
            }
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            DescribeLine(sb, indent, open ? "(drawer open)" : null);
            for (int i = 0; i < children.Count; i++)
            {
                if ((i == 0 || open) && children[i].Visibility == ViewStates.Visible)
                {
                    children[i].Describe(sb, indent + "  ");
                }
            }
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(global::Android.Views.View drawerView);

            void OnDrawerOpened(global::Android.Views.View drawerView);
        }
    }
}
