// Stand-in for the Android host (Xamarin.Android): android.graphics.Bitmap, a decoded image.
namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap()
        {
        }

        public sealed class Config : Java.Lang.Object
        {
            private Config()
            {
            }

            public static Config Argb8888 { get; } = new Config();

            public static Config Rgb565 { get; } = new Config();
        }
    }
}
