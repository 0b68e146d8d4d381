// Stand-in for the Android host (Xamarin.Android): android.support.v7.app.ActionBar; "home" shows as a menu entry when enabled.
namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        internal bool HomeAsUp { get; private set; }

        public float Elevation { get; set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            HomeAsUp = showHomeAsUp;
        }

        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        public void SetHomeAsUpIndicator(int resId)
        {
        }
    }
}
