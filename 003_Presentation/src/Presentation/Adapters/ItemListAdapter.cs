/*
 * Shows a list of items in a RecyclerView with one layout per row. A bind callback fills each row,
 * and a click callback receives the item that was tapped. SetItems swaps the list and redraws it.
 * Each view holder turns a tap into the row's current position, and the adapter maps that position
 * back to its item in Items.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Presentation.Utils.Utils;

namespace Presentation.Adapters
{
    // A list of items, each shown in a row of one layout; a tap on a row reports its item.
    public class ItemListAdapter<T> : RecyclerView.Adapter
    {
        private readonly int layoutId;
        private readonly Action<View, T> bind;
        private readonly Action<T> itemClicked;

        public ItemListAdapter(int layoutId, Action<View, T> bind, Action<T> itemClicked)
        {
            this.layoutId = layoutId;
            this.bind = bind;
            this.itemClicked = itemClicked;
        }

        protected List<T> Items { get; private set; } = new List<T>();

        public void SetItems(List<T> items)
        {
            // A null list becomes an empty one, so ItemCount and indexing never meet null. The
            // caller's list is held by reference, so later changes made to it are drawn only after
            // another SetItems or notify.
            Items = items ?? new List<T>();
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        protected virtual int GetLayoutId(int viewType)
        {
            return layoutId;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = ViewUtils.Inflate(LayoutInflater.From(parent.Context), GetLayoutId(viewType), parent);
            // The item is looked up in Items when the tap happens. If SetItems runs between bind
            // and tap, the callback gets the item now at that position.
            return new ClickableViewHolder(view, position => itemClicked?.Invoke(Items[position]));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            bind(holder.ItemView, Items[position]);
        }
    }

    internal class ClickableViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private readonly Action<int> clicked;

        public ClickableViewHolder(View itemView, Action<int> clicked) : base(itemView)
        {
            this.clicked = clicked;
            itemView.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // NoPosition occurs while a row is being removed or after the data changed but before
            // the new layout. The tap is dropped then, rather than indexing Items with -1.
            if (AdapterPosition != RecyclerView.NoPosition)
            {
                clicked(AdapterPosition);
            }
        }
    }
}
