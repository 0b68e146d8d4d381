// Stand-in for the Android host (Xamarin.Android): android.widget.ImageView, keeping the image it shows.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, "src") != null)
            {
                Drawable = new Drawable();
            }
        }

        /// <summary>
        /// Any image given becomes an empty Drawable here, while Android loads the actual picture.
        /// </summary>
        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            Drawable = resId == 0 ? null : new Drawable();
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Drawable = bm == null ? null : new Drawable();
        }
    }
}
