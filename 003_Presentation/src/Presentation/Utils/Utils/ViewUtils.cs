/*
 * Inflates a layout, attaching it to root only when asked and when root isn't null.
 */
using Android.Views;

namespace Presentation.Utils.Utils
{
    public static class ViewUtils
    {
        public static View Inflate(LayoutInflater inflater, int layoutId, ViewGroup root, bool shouldAttachToParent = false)
        {
            return inflater.Inflate(layoutId, root, shouldAttachToParent && root != null);
        }
    }
}
