// Stand-in for the Android host (Xamarin.Android): the platform's own resources (android.R) that the app names.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class Style
        {
            public const int AnimationToast = 16973828;
        }
    }
}
