/*
 * Adds a fixed gap, in pixels, under every list row by setting only the bottom offset. The top,
 * left and right offsets are left unset.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace Presentation.Adapters
{
    // Keeps the given space below each row of a list.
    public class DefaultItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int spacing;

        public DefaultItemDecoration(int spacing)
        {
            this.spacing = spacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Bottom = spacing;
        }
    }
}
