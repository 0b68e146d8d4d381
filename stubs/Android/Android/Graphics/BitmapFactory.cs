// Stand-in for the Android host (Xamarin.Android): android.graphics.BitmapFactory.
namespace Android.Graphics
{
    public static class BitmapFactory
    {
        /// <summary>
        /// Any non-empty data gives a bitmap here, while Android returns null for bytes it cannot
        /// decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            return data == null || length <= 0 ? null : new Bitmap();
        }

        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }
    }
}
