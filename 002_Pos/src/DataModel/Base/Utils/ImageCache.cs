/*
 * Keeps image lists per item, variant and size in memory, and each call locks the list so threads
 * don't interleave. Adding first removes entries with the same key, so each key keeps at most one.
 * A lookup returns that entry's Images list itself, or null.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Base.Utils
{
    public class ImageCache
    {
        public class ImageCacheItem
        {
            public string ItemId { get; set; }
            public string VariantId { get; set; }
            public ImageSize ImageSize { get; set; }
            public List<ImageView> Images { get; set; }
        }

        private readonly List<ImageCacheItem> items = new List<ImageCacheItem>();

        public void AddImageToCache(ImageCacheItem item)
        {
            lock (items)
            {
                items.RemoveAll(x => Matches(x, item.ItemId, item.VariantId, item.ImageSize));
                items.Add(item);
            }
        }

        public List<ImageView> GetItemFromCache(string itemId, string variantId, ImageSize imageSize)
        {
            lock (items)
            {
                return items.Find(x => Matches(x, itemId, variantId, imageSize))?.Images;
            }
        }

        public void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }

        /// <summary>
        /// Sizes match by value; two null sizes match, but a null and a non-null don't.
        /// </summary>
        private static bool Matches(ImageCacheItem item, string itemId, string variantId, ImageSize imageSize)
        {
            return item.ItemId == itemId && item.VariantId == variantId
                && item.ImageSize?.Width == imageSize?.Width && item.ImageSize?.Height == imageSize?.Height;
        }
    }
}
