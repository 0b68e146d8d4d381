// Stand-in for the Android host (Xamarin.Android): android.view.View, holding the state a device screen shows.
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        private IOnClickListener clickListener;
        internal ViewGroup parent;
        internal IBinder windowToken;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// Only id, visibility and enabled are read here; Android reads many more view attributes.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs == null)
            {
                return;
            }
            string id = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "id");
            if (id != null)
            {
                Id = Device.Resources.IdOfName(id.Substring(id.IndexOf('/') + 1));
            }
            switch (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "visibility"))
            {
                case "gone":
                    Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    Visibility = ViewStates.Invisible;
                    break;
            }
            if (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "enabled") == "false")
            {
                Enabled = false;
            }
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        public ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public float Elevation { get; set; }

        // The host measures nothing: sizes stay 0, as before a layout pass.
        public int Width { get; }

        public int Height { get; }

        public float Alpha { get; set; } = 1;

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public float TranslationX { get; set; }

        public IBinder WindowToken
        {
            get
            {
                View root = this;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return root.windowToken;
            }
        }

        public void SetOnClickListener(IOnClickListener l)
        {
            clickListener = l;
        }

        public virtual bool PerformClick()
        {
            if (clickListener == null)
            {
                return false;
            }
            clickListener.OnClick(this);
            return true;
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return FindViewTraversal(id) as T;
        }

        internal virtual View FindViewTraversal(int id)
        {
            return id == Id ? this : null;
        }

        public void SetBackgroundResource(int resid)
        {
        }

        /// <summary>
        /// Leaves outRect unchanged here; Android fills it with the visible window area.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
        }

        public void ClearFocus()
        {
        }

        /// <summary>
        /// Always true here; Android returns false when the view cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            return true;
        }

        // Device hooks that widgets override: typing into the view, and picking row N of a list.
        internal virtual bool EnterText(string text)
        {
            return false;
        }

        internal virtual bool ClickRow(int position)
        {
            return false;
        }

        internal bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.parent)
                {
                    if (v.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal virtual void Describe(StringBuilder sb, string indent)
        {
            if (Device.Resources.IdName(Id) != null)
            {
                DescribeLine(sb, indent, null);
            }
        }

        internal void DescribeLine(StringBuilder sb, string indent, string detail)
        {
            sb.Append(indent).Append(GetType().Name);
            string name = Device.Resources.IdName(Id);
            if (name != null)
            {
                sb.Append(" #").Append(name);
            }
            if (!string.IsNullOrEmpty(detail))
            {
                sb.Append(' ').Append(detail);
            }
            if (!Enabled)
            {
                sb.Append(" (disabled)");
            }
            sb.AppendLine();
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }
    }
}
