/*
 * A Button that only hands its context, and any layout attributes, to the base constructors and
 * adds no behaviour of its own.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Presentation.Views
{
    public class ColoredButton : Button
    {
        public ColoredButton(Context context) : base(context)
        {
        }

        public ColoredButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
