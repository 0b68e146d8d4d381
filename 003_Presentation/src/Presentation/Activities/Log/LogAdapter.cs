/*
 * Binds a list of log entries to a RecyclerView, one rowitem_log row per entry, showing the
 * timestamp, the level coloured by severity, and the message. SetItems swaps in a new list and
 * refreshes the whole view, and until it is called the adapter reports zero rows. A tap goes from
 * the row's view holder, which knows only the adapter position, to a lambda made in
 * OnCreateViewHolder. That lambda looks the entry up in the current list and hands it to the
 * listener given to the constructor.
 */
using System;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using System.Collections.Generic;
using Android.Widget;
using Presentation.Utils;
using Presentation.Utils.Utils;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using Android.Graphics;

namespace Presentation.Activities.Log
{
    public class LogAdapter : RecyclerView.Adapter
    {
        private class LogViewHolder : RecyclerView.ViewHolder, View.IOnClickListener

        {
            private Action<int> itemClicked;

            public TextView ItemTitle { get; private set; }
            public TextView ItemLogLevel { get; private set; }
            public TextView ItemMessage { get; private set; }

            public LogViewHolder(View itemView, Action<int> itemClicked) : base(itemView)
            {
                ItemTitle = itemView.FindViewById<TextView>(Resource.Id.log_item_title);
                ItemLogLevel = itemView.FindViewById<TextView>(Resource.Id.log_item_log_level);
                ItemMessage = itemView.FindViewById<TextView>(Resource.Id.log_item_message);


                this.itemClicked = itemClicked;
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // NoPosition (-1) is reported while a row is being removed or the data is being
                // redrawn. Skipping the click then keeps the adapter's lambda from indexing the
                // list with -1.
                if (AdapterPosition != RecyclerView.NoPosition)
                {
                    itemClicked(AdapterPosition);
                }
            }
        }

        private Action<MelriVik.Omni.Domain.DataModel.Pos.Log.Log> itemClickedListener;
        private List<MelriVik.Omni.Domain.DataModel.Pos.Log.Log> items;

        public LogAdapter(Action<MelriVik.Omni.Domain.DataModel.Pos.Log.Log> itemClickedListener)
        {
            this.itemClickedListener = itemClickedListener;
        }

        public void SetItems(List<MelriVik.Omni.Domain.DataModel.Pos.Log.Log> items)
        {
            // The list is kept by reference. If the caller later changes it without calling
            // SetItems again, ItemCount and the rows shown can disagree.
            this.items = items;

            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get
            {
                if (items == null)
                {
                    return 0;
                }
                return items.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var log = items[position];
            var viewHolder = holder as LogViewHolder;

            if (log != null && viewHolder != null)
            {
                // The "F" format gives the full long date and long time in the current culture.
                viewHolder.ItemTitle.Text = log.TimeStamp.ToString("F");
                viewHolder.ItemLogLevel.Text = log.LogLevel.ToString();

                // Only Information, Warning and Error set a colour. Any other level leaves the
                // text with the colour the view already has, which for a recycled row is the
                // colour from its previous binding.
                if (log.LogLevel == LogLevel.Information)
                {
                    viewHolder.ItemLogLevel.SetTextColor(new Color(ContextCompat.GetColor(viewHolder.ItemLogLevel.Context, Resource.Color.logger_primary_level)));
                }
                else if (log.LogLevel == LogLevel.Warning)
                {
                    viewHolder.ItemLogLevel.SetTextColor(new Color(ContextCompat.GetColor(viewHolder.ItemLogLevel.Context, Resource.Color.logger_second_level)));
                }
                else if (log.LogLevel == LogLevel.Error)
                {
                    viewHolder.ItemLogLevel.SetTextColor(new Color(ContextCompat.GetColor(viewHolder.ItemLogLevel.Context, Resource.Color.logger_third_level)));
                }

                viewHolder.ItemMessage.Text = log.Message;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new LogViewHolder(ViewUtils.Inflate(LayoutInflater.From(parent.Context), Resource.Layout.rowitem_log, parent), 
                position =>
                {
                    // The entry is read from the current list at tap time, so the listener gets
                    // whatever entry is at that position now.
                    itemClickedListener(items[position]);
                });
        }
	}
}
