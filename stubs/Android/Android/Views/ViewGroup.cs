// Stand-in for the Android host (Xamarin.Android): android.view.ViewGroup, a view holding child views.
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class ViewGroup : View
    {
        internal readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void AddView(View child)
        {
            // A child that already has a parent is moved here; Android throws
            // IllegalStateException instead.
            child.parent?.children.Remove(child);
            child.parent = this;
            children.Add(child);
        }

        internal void RemoveChild(View child)
        {
            if (children.Remove(child))
            {
                child.parent = null;
            }
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
            {
                return this;
            }
            foreach (View child in children)
            {
                View found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            if (Device.Resources.IdName(Id) != null)
            {
                DescribeLine(sb, indent, null);
                indent += "  ";
            }
            DescribeChildren(sb, indent);
        }

        internal void DescribeChildren(StringBuilder sb, string indent)
        {
            foreach (View child in children.ToArray())
            {
                if (child.Visibility == ViewStates.Visible)
                {
                    child.Describe(sb, indent);
                }
            }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// Empty here: the margins are discarded, where Android stores them for layout.
            /// </summary>
            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }
}
