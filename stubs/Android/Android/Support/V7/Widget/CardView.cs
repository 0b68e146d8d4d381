// Stand-in for the Android host (Xamarin.Android): android.support.v7.widget.CardView.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal int CardBackgroundColor { get; private set; }

        /// <summary>
        /// Only stored; Android also repaints the card with it.
        /// </summary>
        public void SetCardBackgroundColor(int color)
        {
            CardBackgroundColor = color;
        }
    }
}
