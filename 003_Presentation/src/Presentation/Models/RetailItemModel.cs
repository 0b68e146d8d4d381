/*
 * Gives screens their item data. Lookups by id, barcode or search text go to the local item
 * repository, while price, stock, image and cross-sell calls go to the remote repository, all
 * through the one ItemService. The remote calls, the search, the PLU menu and the single-barcode
 * lookup catch their own exceptions, report them and return null or 0; the image call only logs.
 * GetRetailItemsByBarcodes and AddItemToTransactionByItemBarcode rely on GetRetailItemByBarcode
 * for that. An item that cannot be found comes back as an UnknownRetailItem, so callers test its
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Barcodes;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.Services.Pos.Items;
using Presentation.Utils;
using QRReader.Objects;
using LocalTransactionRepository = MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions.TransactionRepository;
using RemoteItemRepository = MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Items.ItemRepository;

namespace Presentation.Models
{
    // Items: from the local database (replicated), and prices, stock, images and cross-sell from the service.
    public class RetailItemModel : BaseModel
    {
        /// <summary>
        /// One instance of each repository per model. Every item query here goes through
        /// itemService with one of these repositories.
        /// </summary>
        private readonly ItemService itemService = new ItemService();
        private readonly ILocalItemRepository localItemRepository = new ItemRepository();
        private readonly IRemoteItemRepository remoteItemRepository = new RemoteItemRepository();

        public RetailItemModel(Context context) : base(context, null, true)
        {
        }

        public bool RetailItemHasVariant(string itemId)
        {
            // True when the local database lists at least one variant for the item. Which variant
            // is selected, if any, plays no part.
            return itemService.GetVariantsByItemId(localItemRepository, itemId).Count > 0;
        }

        // An UnknownRetailItem when the item is not in the database.
        public RetailItem GetRetailItemById(string itemId, string uomId = "")
        {
            return itemService.GetRetailItemById(localItemRepository, itemId, uomId);
        }

        public UnitOfMeasure UnitOfMeasureGetById(string unitOfMeasureId)
        {
            return itemService.UnitOfMeasureGetById(localItemRepository, unitOfMeasureId);
        }

        public async Task<ImageView> ImageGetByRetailItemId(string itemId, ImageSize imageSize)
        {
            try
            {
                // A failure is only logged, with no dialog, and the caller gets null, so the
                // screen shows no picture.
                return await itemService.ImageGetByRetailItemIdAsync(remoteItemRepository, itemId, imageSize);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return null;
            }
        }

        // The price for this terminal's store; 0 when the service has none.
        public async Task<decimal> ItemPriceCheck(RetailItem item)
        {
            try
            {
                // A result of 0 can also mean the call failed after the error was handled, so
                // callers cannot tell that case apart from a price of 0.
                return await itemService.RetailItemPriceCheckAsync(remoteItemRepository, item, AppData.TerminalGetCurrent(Context));
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return 0;
            }
        }

        public async Task<List<InventoryResponse>> RetailItemsInStockGet(string itemId, string variantId)
        {
            // This is read outside the try, so an exception here reaches the caller. A failure
            // inside the try returns null, which callers must tell apart from an empty list.
            var terminal = AppData.TerminalGetCurrent(Context);
            try
            {
                return await itemService.RetailItemsInStockGetAsync(remoteItemRepository, string.Empty, terminal.Id, itemId, variantId, 0);
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return null;
            }
        }

        public async Task<List<RetailItem>> GetCrossSellItems(string storeId, string itemId)
        {
            try
            {
                var itemIds = await itemService.GetCrossSellItemIdsAsync(remoteItemRepository, storeId, itemId);
                // Ids the local database does not know are dropped, so the list can be shorter
                // than the ids. For example, ids A, B and C with B unknown give items A and C.
                // Each id costs one local lookup.
                return itemIds.Select(x => GetRetailItemById(x)).Where(x => !(x is UnknownRetailItem)).ToList();
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return null;
            }
        }

        // Looks the barcode up through the barcode masks (a mask can hold a price or quantity); tells the user
        // when no item has it, unless showError is false.
        public async Task<BarcodeLookupResult> GetRetailItemByBarcode(string barcode, bool showError = true)
        {
            try
            {
                var result = await itemService.GetRetailItemByBarcodeAsync(localItemRepository, new BarcodeMaskRepository(), new LocalTransactionRepository(),
                    AppData.TerminalGetCurrent(Context).Store.Id, barcode);
                // An unknown item is still returned after the dialog closes, so callers check for
                // UnknownRetailItem themselves.
                if (showError && result.RetailItem is UnknownRetailItem)
                {
                    await ShowDialogAsync(Resource.String.TransactionModelItemWithBarcodeNotFound);
                }
                return result;
            }
            catch (Exception ex)
            {
                // showError is passed on to the error handler as well. The method returns null
                // after any failure.
                await HandleUIExceptionAsync(ex, showError);
                return null;
            }
        }

        public async Task<List<BarcodeLookupResult>> GetRetailItemsByBarcodes(List<QRBarcode> barcodes)
        {
            var results = new List<BarcodeLookupResult>();
            foreach (var barcode in barcodes)
            {
                // Barcodes are looked up quietly, one at a time and in order. The single dialog at
                // the end stands for every barcode that was dropped.
                var result = await GetRetailItemByBarcode(barcode.Barcode, false);
                if (result != null && !(result.RetailItem is UnknownRetailItem))
                {
                    // The QR line's quantity scales the lookup quantity: a lookup Qty of 2 read
                    // with a QR Qty of 3 gives 6.
                    result.Qty *= barcode.Qty;
                    results.Add(result);
                }
            }
            // Unknown barcodes and failed lookups both lower the count. For example, 5 codes with
            // 4 found show the dialog once and return those 4.
            if (results.Count < barcodes.Count)
            {
                await ShowDialogAsync(Resource.String.TransactionModelItemsInQRCodeNotFound);
            }
            return results;
        }

        // All items when the text is empty.
        public async Task<List<RetailItem>> RetailItemSearch(string text)
        {
            try
            {
                return await itemService.RetailItemSearchAsync(localItemRepository, text);
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return null;
            }
        }

        public async Task<List<PLUMenuRetailItem>> GetPluMenuRetailItems()
        {
            try
            {
                return await itemService.PluMenuRetailItemsGetAsync(localItemRepository);
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return null;
            }
        }

        // Adds the item with this barcode to the sale; an item with variants and none in the barcode goes to
        // the choice of variant first.
        public async Task AddItemToTransactionByItemBarcode(string barcode, decimal qty = 1)
        {
            // For an unknown item the not-found dialog has already been shown, and a failure has
            // already gone to the error handler, so this only stops.
            var result = await GetRetailItemByBarcode(barcode);
            if (result == null || result.RetailItem is UnknownRetailItem)
            {
                return;
            }
            var transactionModel = new TransactionModel(Context);
            // The quantities multiply: qty 2 of a barcode whose lookup Qty is 1.5 adds 3. If the
            // barcode names no variant but the item has variants, the overload without a variant
            // is used. Otherwise the barcode's variant is passed along, which is null for an item
            // without variants.
            if (result.RetailItem.SelectedVariant == null && RetailItemHasVariant(result.RetailItem.Id))
            {
                transactionModel.AddItemToRetailTransaction(result.RetailItem, qty * result.Qty);
            }
            else
            {
                transactionModel.AddItemToRetailTransaction(result.RetailItem, result.RetailItem.SelectedVariant, qty * result.Qty);
            }
        }
    }
}
