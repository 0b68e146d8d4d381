// Stand-in for the Android host (Xamarin.Android): android.support.v4.widget.SwipeRefreshLayout.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Refreshing { get; set; }

        internal IOnRefreshListener RefreshListener { get; private set; }

        /// <summary>
        /// Colors are ignored here; Android uses them for the refresh spinner.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds)
        {
        }

        public void SetOnRefreshListener(IOnRefreshListener listener)
        {
            RefreshListener = listener;
        }

        // The device's tap on it stands for the pull-down gesture.
        public override bool PerformClick()
        {
            if (RefreshListener == null)
            {
                return base.PerformClick();
            }
            Refreshing = true;
            RefreshListener.OnRefresh();
            return true;
        }

        public interface IOnRefreshListener
        {
            void OnRefresh();
        }
    }
}
