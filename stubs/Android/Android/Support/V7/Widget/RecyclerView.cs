// Stand-in for the Android host (Xamarin.Android): android.support.v7.widget.RecyclerView. When the device prints
// the screen or picks a row, it lays out one row per adapter item (OnCreateViewHolder + OnBindViewHolder).
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        private readonly List<ItemDecoration> itemDecorations = new List<ItemDecoration>();
        private readonly List<ViewHolder> rows = new List<ViewHolder>();
        private readonly State state = new State();
        private Adapter adapter;
        private LayoutManager layoutManager;
        private bool rowsStale;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.recyclerViews.Remove(this);
            this.adapter = adapter;
            adapter?.recyclerViews.Add(this);
            rowsStale = true;
        }

        public Adapter GetAdapter()
        {
            return adapter;
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            // Any layout manager gives the same single list of rows; on Android it decides how
            // rows are arranged.
            layoutManager = layout;
            rowsStale = true;
        }

        public void AddItemDecoration(ItemDecoration decor)
        {
            itemDecorations.Add(decor);
        }

        private void LayoutRows()
        {
            if (!rowsStale)
            {
                return;
            }
            rowsStale = false;
            foreach (ViewHolder holder in rows)
            {
                holder.position = -1;
                RemoveChild(holder.ItemView);
            }
            rows.Clear();
            if (adapter == null || layoutManager == null)
            {
                return;
            }
            // One holder is created and bound per item on each rebuild, with no recycling; Android
            // creates only the rows on screen and reuses holders.
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                ViewHolder holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                holder.position = i;
                adapter.OnBindViewHolder(holder, i);
                // The offsets written into the Rect are dropped; Android adds them around each
                // row.
                itemDecorations.ForEach(d => d.GetItemOffsets(new Rect(), holder.ItemView, this, state));
                rows.Add(holder);
                AddView(holder.ItemView);
            }
        }

        internal override bool ClickRow(int position)
        {
            LayoutRows();
            return position >= 0 && position < rows.Count && rows[position].ItemView.PerformClick();
        }

        internal override void Describe(StringBuilder sb, string indent)
        {
            LayoutRows();
            DescribeLine(sb, indent, "(" + rows.Count + " rows)");
            for (int i = 0; i < rows.Count; i++)
            {
                sb.Append(indent).Append("  [").Append(i).AppendLine("]");
                if (rows[i].ItemView.Visibility == ViewStates.Visible)
                {
                    rows[i].ItemView.Describe(sb, indent + "    ");
                }
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> recyclerViews = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public void NotifyDataSetChanged()
            {
                foreach (RecyclerView recyclerView in recyclerViews)
                {
                    recyclerView.rowsStale = true;
                }
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int position = -1;

            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }

            public int AdapterPosition
            {
                get { return position; }
            }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }
        }

        public class State : Java.Lang.Object
        {
        }
    }
}
