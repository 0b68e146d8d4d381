/*
 * Looks up retail items, variants, units of measure, prices, stock and images through repositories
 * passed in on each call, so the service keeps no repository of its own. Item images go into a
 * static ImageCache shared by all instances and created lazily on first use. Entries are keyed by
 * item id, variant id and size. Cached results come back with Crossfade off, and freshly fetched
 * ones with it on. Scanned barcodes are parsed against barcode masks loaded once per instance. The
 * embedded price and quantity are scaled by their decimal counts, and when only a price is
 * embedded, the quantity is derived from the unit price. The async members wrap the synchronous
 * ones in Task.Run.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelriVik.Mobile.POS.Core.Domain.Items;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Utils;
using MelriVik.Omni.Domain.DataModel.Pos.Barcodes;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Transactions;

namespace MelriVik.Omni.Domain.Services.Pos.Items
{
    public class ItemService
    {
        /// <summary>
        /// Static, so every ItemService shares one cache for the life of the process; it stays null
        /// until the first add or lookup creates it.
        /// </summary>
        private static ImageCache imageCache;

        /// <summary>
        /// Loaded from the repository on the first barcode lookup and reused afterwards, so an
        /// existing instance does not see masks changed after that point.
        /// </summary>
        private List<BarcodeMask> barcodeMasks;

        /// <summary>
        /// Stores a list under an empty variant id, the same key that the single-image lookup and
        /// the variant lookup with an empty variantId read.
        /// </summary>
        private static void AddImageToCache(string itemId, ImageSize imageSize, List<ImageView> itemImages)
        {
            if (imageCache == null)
            {
                imageCache = new ImageCache();
            }
            ImageCache.ImageCacheItem imageCacheItem = new ImageCache.ImageCacheItem();
            imageCacheItem.ImageSize = imageSize;
            imageCacheItem.VariantId = string.Empty;
            imageCacheItem.ItemId = itemId;
            imageCacheItem.Images = itemImages;
            imageCache.AddImageToCache(imageCacheItem);
        }

        /// <summary>
        /// Wraps the single image in a one-element list so that it is stored in the same shape as
        /// the multi-image entries.
        /// </summary>
        private static void AddImageToCache(string itemId, string variantId, ImageSize imageSize, ImageView itemImage)
        {
            if (imageCache == null)
            {
                imageCache = new ImageCache();
            }
            ImageCache.ImageCacheItem imageCacheItem = new ImageCache.ImageCacheItem();
            imageCacheItem.ImageSize = imageSize;
            imageCacheItem.VariantId = variantId;
            imageCacheItem.ItemId = itemId;
            imageCacheItem.Images = new List<ImageView>() { itemImage };
            imageCache.AddImageToCache(imageCacheItem);
        }

        private static void AddImageToCache(string itemId, string variantId, ImageSize imageSize, List<ImageView> itemImages)
        {
            if (imageCache == null)
            {
                imageCache = new ImageCache();
            }
            ImageCache.ImageCacheItem imageCacheItem = new ImageCache.ImageCacheItem();
            imageCacheItem.ImageSize = imageSize;
            imageCacheItem.VariantId = variantId;
            imageCacheItem.ItemId = itemId;
            imageCacheItem.Images = itemImages;
            imageCache.AddImageToCache(imageCacheItem);
        }

        /// <summary>
        /// Creates the cache if needed so that a lookup never hits a null cache; the result can
        /// still be null, which is why callers test it with ?.Count.
        /// </summary>
        private static List<ImageView> GetItemFromCache(string itemId, string variantId, ImageSize imageSize)
        {
            if (imageCache == null)
            {
                imageCache = new ImageCache();
            }
            return imageCache.GetItemFromCache(itemId, variantId, imageSize);
        }

        public static void ClearImageCache()
        {
            // The null-conditional call makes clearing a no-op before any image has been cached.
            imageCache?.Clear();
        }

        public RetailItem GetRetailItemById(ILocalItemRepository itemRepository, string itemId, string uomId = "")
        {
            return itemRepository.GetRetailItemById(itemId, uomId);
        }

        public RetailItem GetRetailItemByBarcode(ILocalItemRepository itemRepository, string barcode, string uomId = "")
        {
            return itemRepository.GetRetailItemByBarcode(barcode, uomId);
        }

        public ImageView ImageGetByRetailItemId(IRemoteItemRepository itemRepository, string itemId, ImageSize imageSize)
        {
            // A single item image uses an empty variant id, so it shares its cache entry with the
            // variant overload called with variantId "".
            List<ImageView> imagesFromCache = GetItemFromCache(itemId, string.Empty, imageSize);
            if (imagesFromCache?.Count > 0)
            {
                // Only the first cached image is returned; Crossfade is false for cached results
                // and true for fetched ones.
                imagesFromCache[0].Crossfade = false;
                return imagesFromCache[0];
            }

            ImageView image = itemRepository.ImageGetByRetailItemId(itemId, imageSize);

            AddImageToCache(itemId, string.Empty, imageSize, image);

            image.Crossfade = true;
            return image;
        }

        public List<ImageView> ImageGetByRetailItemId(IRemoteItemRepository itemRepository, string itemId, string variantId, ImageSize imageSize)
        {
            List<ImageView> imagesFromCache = GetItemFromCache(itemId, variantId, imageSize);
            if (imagesFromCache?.Count > 0)
            {
                // All cached images for the variant are flagged, not just the first.
                imagesFromCache.ForEach(x => x.Crossfade = false);
                return imagesFromCache;
            }

            List<ImageView> images = itemRepository.ImagesGetByVariantId(itemId, variantId, imageSize);

            AddImageToCache(itemId, variantId, imageSize, images);

            images.ForEach(x => x.Crossfade = true);
            return images;
        }

        public List<RetailItem> RetailItemSearch(ILocalItemRepository itemRepository, string criteria)
        {
            // Null or empty criteria returns the full item list instead of searching.
            if (string.IsNullOrEmpty(criteria))
                return itemRepository.GetRetailItems(false);
            else
                return itemRepository.GetRetailItemsByItemSearch(criteria);
        }

        public List<InventoryResponse> RetailItemsInStockGet(IRemoteItemRepository itemRepository, string storeId, string terminalId, string itemId, string variantId, int arrivingInStockInDays)
        {
            return itemRepository.RetailItemsInStockGet(storeId, terminalId, itemId, variantId, arrivingInStockInDays);
        }

        public decimal RetailItemPriceCheck(IRemoteItemRepository itemRepository, RetailItem item, Terminal terminal)
        {
            return itemRepository.RetailItemPriceCheck(item, terminal);
        }

        public decimal RetailItemPriceCheckInTransaction(IRemoteItemRepository itemRepository, RetailItem item, RetailTransaction transaction)
        {
            return itemRepository.RetailItemPriceCheckInTransaction(item, transaction);
        }

        public List<RetailItem> RetailItemPriceCheck(IRemoteItemRepository itemRepository, List<RetailItem> items, Terminal terminal)
        {
            return itemRepository.RetailItemPriceCheck(items, terminal);
        }

        public List<RetailItem> RetailItemPriceCheckInTransaction(IRemoteItemRepository itemRepository, List<RetailItem> items, RetailTransaction transaction)
        {
            return itemRepository.RetailItemPriceCheckInTransaction(items, transaction);
        }

        public List<PLUMenuRetailItem> GetPLUMenuRetailItems(ILocalItemRepository itemRepository)
        {
            return itemRepository.GetPLUMenuRetailItems();
        }

        public List<VariantRegistration> GetVariantsByItemId(ILocalItemRepository itemRepository, string itemId)
        {
            return itemRepository.GetVariantsByItemId(itemId);
        }

        public List<string> GetCrossSellItemIds(IRemoteItemRepository itemRepository, string storeId, string itemId)
        {
            return itemRepository.GetCrossSellRetailItemIds(storeId, itemId);
        }

        public UnitOfMeasure UnitOfMeasureGetById(ILocalItemRepository itemRepository, string id)
        {
            return itemRepository.UnitOfMeasureGetById(id);
        }

        public List<ItemUnitOfMeasure> ItemUnitOfMeasuresGetByItemId(ILocalItemRepository itemRepository, string itemId)
        {
            return itemRepository.ItemUnitOfMeasuresGetByItemId(itemId);
        }

        /// <summary>
        /// Returns the first variant whose value matches in every selected dimension. For example,
        /// with Color=Red and Size=M selected, Red/L fails and Red/M is returned. An empty
        /// selection matches the first variant. The method returns null when the item has no
        /// variant that matches.
        /// </summary>
        public VariantRegistration GetVariantFromExtendedVariant(RetailItem item, List<ExtendedVariant> selectedVariants)
        {
            foreach (var variant in item.Variants)
            {
                bool variantMatches = true;
                foreach (ExtendedVariant ev in selectedVariants)
                {
                    if (variant.GetVariantDimension(ev.Dimension) != ev.Value)
                    {
                        variantMatches = false;
                    }
                }
                if (variantMatches)
                {
                    return variant;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same matching rule but collects every hit. A null selection returns an empty
        /// list, while an empty selection returns all of the item's variants.
        /// </summary>
        public List<VariantRegistration> GetPossibleVariantsFromExtendedVariants(RetailItem item, List<ExtendedVariant> selectedVariants)
        {
            List<VariantRegistration> lvr = new List<VariantRegistration>();
            if (selectedVariants == null)
            {
                return lvr;
            }
            foreach (VariantRegistration variant in item.Variants)
            {
                bool variantMatches = true;
                foreach (ExtendedVariant ev in selectedVariants)
                {
                    if (variant.GetVariantDimension(ev.Dimension) != ev.Value)
                    {
                        variantMatches = false;
                    }
                }
                if (variantMatches)
                {
                    lvr.Add(variant);
                }
            }
            return lvr;
        }

        /// <summary>
        /// Resolves a scanned barcode in four steps: parse it with the masks, look up the item by
        /// the extracted item barcode, scale the embedded price and quantity, and then derive or
        /// default the quantity.
        /// </summary>
        private BarcodeLookupResult GetRetailItemByBarcode(ILocalItemRepository itemRepository, IBarcodeMaskRepository barcodeMaskRepository, ILocalTransactionRepository transactionRepository, string storeId, string barcode)
        {
            BarcodeLookupResult res = new BarcodeLookupResult();
            if (string.IsNullOrEmpty(barcode))
            {
                // An empty barcode yields an UnknownRetailItem with an empty id; price and
                // quantity keep their defaults and the masks are not loaded.
                res.RetailItem = new UnknownRetailItem(string.Empty);
                return res;
            }
            if (barcodeMasks == null)
            {
                barcodeMasks = barcodeMaskRepository.GetAll();
            }
            // The parser separates the item barcode from any embedded price and quantity; only the
            // item barcode is used for the lookup.
            BarcodeParseResult barcodeParseResult = BarcodeParser.Parse(barcodeMasks, barcode);
            RetailItem retailItem = itemRepository.GetRetailItemByBarcode(barcodeParseResult.ItemBarcode, "");
            res.RetailItem = retailItem;
            // Raw values are integers scaled by their decimal counts. For example, Price 1250 with
            // PriceDecimals 2 gives 12.50, and Quantity 500 with QuantityDecimals 3 gives 0.5.
            res.Price = barcodeParseResult.Price / (decimal)System.Math.Pow(10, barcodeParseResult.PriceDecimals);
            res.Qty = (decimal)barcodeParseResult.Quantity / (decimal)System.Math.Pow(10, barcodeParseResult.QuantityDecimals);

            // A price-embedded barcode with no quantity gets its quantity from price divided by
            // unit price. For example, 12.50 / 5.00 gives a quantity of 2.5.
            if (res.Qty == 0 && res.Price > 0)
            {
                // The variant and unit of measure narrow the price lookup; the variant id stays
                // empty when no variant is selected, and the unit id is null when the item has no
                // unit.
                string variantId = string.Empty;
                string uomId = retailItem.UnitOfMeasure?.Id;
                if (retailItem.SelectedVariant != null)
                {
                    variantId = retailItem.SelectedVariant.Id;
                }
                if (retailItem.UnitOfMeasure != null)
                {
                    uomId = retailItem.UnitOfMeasure.Id;
                }

                decimal pricePerUnit = transactionRepository.GetItemPrice(storeId, retailItem.Id, variantId, uomId, string.Empty, string.Empty);

                // Guarding on a positive unit price avoids dividing by zero; in that case the
                // quantity stays 0 and then falls through to the default below.
                if (pricePerUnit > 0)
                {
                    res.Qty = res.Price / pricePerUnit;
                }
            }
            // Any remaining zero quantity becomes 1, which covers barcodes that embed neither a
            // quantity nor a usable price.
            if (res.Qty == 0)
            {
                res.Qty = 1;
            }

            return res;
        }

        //*** Async Members ***
        public async Task<List<string>> GetCrossSellItemIdsAsync(IRemoteItemRepository itemRepository, string storeId, string itemId)
        {
            return await Task.Run(() => this.GetCrossSellItemIds(itemRepository, storeId, itemId));
        }

        public async Task<List<RetailItem>> RetailItemSearchAsync(ILocalItemRepository itemRepository, string criteria)
        {
            return await Task.Run(() => this.RetailItemSearch(itemRepository, criteria));
        }

        public async Task<ImageView> ImageGetByRetailItemIdAsync(IRemoteItemRepository itemRepository, string itemId, ImageSize imageSize)
        {
            return await Task.Run(() => this.ImageGetByRetailItemId(itemRepository, itemId, imageSize));
        }

        public async Task<List<ImageView>> ImageGetByRetailItemIdAsync(IRemoteItemRepository itemRepository, string itemId, string variantId, ImageSize imageSize)
        {
            return await Task.Run(() => this.ImageGetByRetailItemId(itemRepository, itemId, variantId, imageSize));
        }

        public async Task<List<InventoryResponse>> RetailItemsInStockGetAsync(IRemoteItemRepository itemRepository, string storeId, string terminalId, string itemId, string variantId, int arrivingInStockInDays)
        {
            return await Task.Run(() => this.RetailItemsInStockGet(itemRepository, storeId, terminalId, itemId, variantId, arrivingInStockInDays));
        }

        public async Task<List<RetailItem>> RetailItemPriceCheckAsync(IRemoteItemRepository itemRepository, List<RetailItem> items, Terminal terminal)
        {
            return await Task.Run(() => this.RetailItemPriceCheck(itemRepository, items, terminal));
        }

        public async Task<decimal> RetailItemPriceCheckAsync(IRemoteItemRepository itemRepository, RetailItem item, Terminal terminal)
        {
            return await Task.Run(() => this.RetailItemPriceCheck(itemRepository, item, terminal));
        }

        public async Task<decimal> RetailItemPriceCheckInTransactionAsync(IRemoteItemRepository itemRepository, RetailItem item, RetailTransaction transaction)
        {
            return await Task.Run(() => this.RetailItemPriceCheckInTransaction(itemRepository, item, transaction));
        }

        public async Task<List<RetailItem>> RetailItemPriceCheckInTransactionAsync(IRemoteItemRepository itemRepository, List<RetailItem> items, RetailTransaction transaction)
        {
            return await Task.Run(() => this.RetailItemPriceCheckInTransaction(itemRepository, items, transaction));
        }

        public async Task<List<PLUMenuRetailItem>> PluMenuRetailItemsGetAsync(ILocalItemRepository itemRepository)
        {
            return await Task.Run(() => this.GetPLUMenuRetailItems(itemRepository));
        }

        public async Task<BarcodeLookupResult> GetRetailItemByBarcodeAsync(ILocalItemRepository itemRepository, IBarcodeMaskRepository barcodeMaskRepository, ILocalTransactionRepository transactionRepository, string storeId, string barcode)
        {
            // The private barcode parser is reachable only through this wrapper, which runs it on
            // a thread-pool thread.
            return await Task.Run(() => this.GetRetailItemByBarcode(itemRepository, barcodeMaskRepository, transactionRepository, storeId, barcode));
        }
    }
}
