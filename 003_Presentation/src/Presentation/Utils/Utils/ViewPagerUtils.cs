/*
 * Holds a page transformer that a ViewPager calls for each page as it scrolls.
 */
using System;
using Android.Support.V4.View;

namespace Presentation.Utils.Utils
{
    public class ViewPagerUtils
    {
        // Pages shrink and fade as they are swiped away.
        public class ZoomOutPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
        {
            private const float MinScale = 0.85f;
            private const float MinAlpha = 0.5f;

            public void TransformPage(global::Android.Views.View page, float position)
            {
                // Pages more than one page-width away are hidden.
                if (position < -1 || position > 1)
                {
                    page.Alpha = 0;
                    return;
                }
                // Position 0 is the centred page and ±1 a neighbour. At position 0.1, scale is 0.9
                // and alpha is 0.5 + (0.9 − 0.85) / 0.15 × 0.5 ≈ 0.67. From 0.15 outward, scale
                // stays at 0.85 and alpha at 0.5.
                float scale = Math.Max(MinScale, 1 - Math.Abs(position));
                float horizontalMargin = page.Width * (1 - scale) / 2;
                float verticalMargin = page.Height * (1 - scale) / 2;
                page.TranslationX = position < 0 ? horizontalMargin - verticalMargin / 2 : -horizontalMargin + verticalMargin / 2;
                page.ScaleX = scale;
                page.ScaleY = scale;
                page.Alpha = MinAlpha + (scale - MinScale) / (1 - MinScale) * (1 - MinAlpha);
            }
        }
    }
}
