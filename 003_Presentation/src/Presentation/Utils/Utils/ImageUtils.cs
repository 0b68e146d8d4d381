/*
 * Turns base64 text into a bitmap, and clears image views.
 */
using System;
using Android.Graphics;
using Android.Widget;

namespace Presentation.Utils.Utils
{
    public static class ImageUtils
    {
        // Images come from the service as base64 text.
        public static Bitmap DecodeImage(string base64, bool preferQuality)
        {
            // Null or empty text gives no bitmap instead of a decoding error.
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }
            var bytes = Convert.FromBase64String(base64);
            // RGB_565 takes 2 bytes per pixel and has no alpha, against 4 bytes for ARGB_8888, so
            // it halves the memory at some cost in colour.
            var options = new BitmapFactory.Options
            {
                InPreferredConfig = preferQuality ? Bitmap.Config.Argb8888 : Bitmap.Config.Rgb565
            };
            return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);
        }

        public static void ClearImageView(ImageView imageView)
        {
            imageView.SetImageBitmap(null);
        }
    }
}
