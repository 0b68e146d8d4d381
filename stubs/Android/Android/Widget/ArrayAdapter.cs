// Stand-in for the Android host (Xamarin.Android): android.widget.ArrayAdapter, one text row per object.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter
    {
        private readonly Context context;
        private readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public void SetDropDownViewResource(int resource)
        {
        }

        public View GetView(int position, View convertView, ViewGroup parent)
        {
            // Rows are bare TextViews here; Android inflates textViewResourceId for each new row.
            var view = convertView as TextView ?? new TextView(context);
            view.Text = objects[position]?.ToString();
            return view;
        }
    }
}
