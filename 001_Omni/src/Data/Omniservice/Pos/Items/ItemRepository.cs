/*
 * Gets item images, stock, prices and cross-sell ids by posting anonymous payloads through the
 * inherited PostData call. Every price check uses the ItemPriceCheck function, in two shapes. The
 * single-item methods send a whole transaction and read back one line's price. The list methods
 * build an ItemPriceCheckRequest with one numbered line per item and write each returned price
 * back onto the matching item. Matching compares item id plus variant id, with an empty string for
 * an item without a selected variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Items
{
    public class ItemRepository : BaseRepository, IRemoteItemRepository, IItemRepository
    {
        public ImageView ImageGetByRetailItemId(string itemId, ImageSize imageSize)
        {
            string function = "ImageGetByItemId";
            var dataObject = new { itemId = itemId, imageSize = imageSize};
            return PostData<ImageView>(dataObject, function, 0);
        }

        public List<ImageView> ImagesGetByVariantId(string itemId, string variantId, ImageSize imageSize)
        {
            string function = "ImageGetByItemVariant";
            var dataObject = new { itemId = itemId, variantId = variantId, imageSize = imageSize };
            return PostData<List<ImageView>>(dataObject, function, 0);
        }

        public List<InventoryResponse> RetailItemsInStockGet(string storeId, string terminalId, string itemId, string variantId, int arrivingInStockInDays)
        {
            string function = "ItemsInStockGet";
            var dataObject = new { storeId = storeId, terminalId = terminalId, itemId = itemId, variantId = variantId, arrivingInStockInDays = arrivingInStockInDays };
            return PostData<List<InventoryResponse>>(dataObject, function, 0);
        }

        /// <summary>
        /// Prices one unit of the item by wrapping it in a fresh transaction that holds only the
        /// terminal and one quantity-1 sale line. It returns the price of the first reply line,
        /// since that is the only line sent.
        /// </summary>
        public decimal RetailItemPriceCheck(RetailItem item, Terminal terminal)
        {
            var retailTransaction = new RetailTransaction();
            retailTransaction.Terminal = terminal;
            var saleLine = new SaleLine();
            saleLine.Item = item;
            saleLine.Quantity = 1;
            retailTransaction.SaleLines.Add(saleLine);
            string function = "ItemPriceCheck";
            var dataObject = new { transaction = retailTransaction };
            return PostData<ItemPriceCheckResponse>(dataObject, function, 0).ItemPriceCheckLineResponses.FirstOrDefault().Price;
        }

        /// <summary>
        /// Prices the item against the caller's own transaction by briefly adding it as a sale
        /// line.
        /// </summary>
        public decimal RetailItemPriceCheckInTransaction(RetailItem item, RetailTransaction transaction)
        {
            // Both ids are read before the line is added. A missing or empty selected variant
            // leaves variantId empty, so such an item is matched against a reply line whose
            // VariantId is the empty string.
            var itemId = item.Id;
            var variantId = string.Empty;
            if (!string.IsNullOrEmpty(item.SelectedVariant?.Id))
            {
                variantId = item.SelectedVariant.Id;
            }
            // Adds one unit of the item. The finally below removes the last sale line, assuming
            // that is the one just added.
            transaction.AddSaleLine(item, 1, 0);
            string function = "ItemPriceCheck";
            var dataObject = new { transaction = transaction };
            ItemPriceCheckResponse response;
            try
            {
                response = PostData<ItemPriceCheckResponse>(dataObject, function, 0);
            }
            finally
            {
                // Runs even when the post throws, so the caller's transaction does not keep the
                // temporary line.
                transaction.SaleLines.RemoveAt(transaction.SaleLines.Count - 1);
            }
            // Picks the reply line for this item and variant rather than the first, because the
            // whole transaction was sent. For example, with lines for A and B already present, a
            // check of B with no variant takes B's line.
            return response.ItemPriceCheckLineResponses.FirstOrDefault(x => x.ItemId == itemId && x.VariantId == variantId).Price;
        }

        public List<RetailItem> RetailItemPriceCheck(List<RetailItem> items, Terminal terminal)
        {
            // Header fields come from the terminal. Customer, member and discount fields are sent
            // empty, and the currency factor is fixed at 1.
            var request = new ItemPriceCheckRequest();

            request.CurrencyCode = terminal.Store.Currency.Id;
            request.CurrencyFactor = 1;
            request.CustDiscGroup = string.Empty;
            request.CustomerId = string.Empty;
            request.Id = string.Empty;
            request.MemberCardNo = string.Empty;
            request.MemberPriceGroupCode = string.Empty;
            request.StaffId = terminal.Staff.Id;
            request.StoreId = terminal.Store.Id;
            request.TerminalId = terminal.Id;

            int count = 1;
            foreach (var item in items)
            {
                var itemPriceCheckLineRequest = new ItemPriceCheckLineRequest();

                itemPriceCheckLineRequest.LineType = 0;
                itemPriceCheckLineRequest.BarcodeId = String.Empty; if (item.Barcode != null) itemPriceCheckLineRequest.BarcodeId = item.Barcode.Id;
                itemPriceCheckLineRequest.CurrencyCode = terminal.Store.Currency.Id;
                itemPriceCheckLineRequest.CurrencyFactor = 1;
                itemPriceCheckLineRequest.ItemId = item.Id;
                itemPriceCheckLineRequest.LineNumber = count++;
                itemPriceCheckLineRequest.Quantity = 1;
                itemPriceCheckLineRequest.Uom = string.Empty; if (item.UnitOfMeasure != null) itemPriceCheckLineRequest.Uom = item.UnitOfMeasure.Id;
                itemPriceCheckLineRequest.VariantId = string.Empty; if (item.SelectedVariant != null) itemPriceCheckLineRequest.VariantId = item.SelectedVariant.Id;

                request.ItemPriceCheckLineRequests.Add(itemPriceCheckLineRequest);
            }

            string function = "ItemPriceCheck";
            var dataObject = new { request = request };
            var response = PostData<ItemPriceCheckResponse>(dataObject, function, 0);

            // Each reply line goes to the first item with the same id and variant, where a null
            // variant counts as empty. Reply lines with no match are skipped, and a duplicate item
            // later in the list keeps its old price.
            foreach (var lineResponse in response.ItemPriceCheckLineResponses)
            {
                var retailItem = items.Find(retailItem => retailItem.Id == lineResponse.ItemId && (retailItem.SelectedVariant?.Id ?? string.Empty) == lineResponse.VariantId);

                if (retailItem != null)
                {
                    retailItem.Price = new Money(lineResponse.Price, lineResponse.CurrencyCode);
                }
            }

            // The items are updated in place, and the same list is returned.
            return items;
        }

        /// <summary>
        /// Works like the terminal overload, but the header reads the terminal from the
        /// transaction. It also fills the customer id and the loyalty card number when those are
        /// present.
        /// </summary>
        public List<RetailItem> RetailItemPriceCheckInTransaction(List<RetailItem> items, RetailTransaction transaction)
        {
            var request = new ItemPriceCheckRequest();
            request.CurrencyCode = transaction.Terminal.Store.Currency.Id;
            request.CurrencyFactor = 1;
            request.CustDiscGroup = string.Empty;
            request.CustomerId = string.Empty; if (transaction.Customer != null) request.CustomerId = transaction.Customer.Id;
            request.Id = string.Empty;
            request.MemberCardNo = string.Empty;
            request.MemberPriceGroupCode = string.Empty;
            if (transaction.LoyaltyContact != null) request.MemberCardNo = transaction.LoyaltyContact.Card.Id;
            request.StaffId = transaction.Terminal.Staff.Id;
            request.StoreId = transaction.Terminal.Store.Id;
            request.TerminalId = transaction.Terminal.Id;

            int count = 1;
            foreach (var item in items)
            {
                var itemPriceCheckLineRequest = new ItemPriceCheckLineRequest();

                itemPriceCheckLineRequest.LineType = 0;
                itemPriceCheckLineRequest.BarcodeId = String.Empty; if (item.Barcode != null) itemPriceCheckLineRequest.BarcodeId = item.Barcode.Id;
                itemPriceCheckLineRequest.CurrencyCode = transaction.Terminal.Store.Currency.Id;
                itemPriceCheckLineRequest.CurrencyFactor = 1;
                itemPriceCheckLineRequest.ItemId = item.Id;
                itemPriceCheckLineRequest.LineNumber = count++;
                itemPriceCheckLineRequest.Quantity = 1;
                // Unlike the terminal overload, Uom is not set to empty here, so a null unit
                // leaves whatever the new line request holds.
                if (item.UnitOfMeasure != null) itemPriceCheckLineRequest.Uom = item.UnitOfMeasure.Id;
                itemPriceCheckLineRequest.VariantId = string.Empty; if (item.SelectedVariant != null) itemPriceCheckLineRequest.VariantId = item.SelectedVariant.Id;

                request.ItemPriceCheckLineRequests.Add(itemPriceCheckLineRequest);
            }

            string function = "ItemPriceCheck";
            var dataObject = new { request = request };
            var response = PostData<ItemPriceCheckResponse>(dataObject, function, 0);

            foreach (var lineResponse in response.ItemPriceCheckLineResponses)
            {
                var retailItem = items.Find(retailItem => retailItem.Id == lineResponse.ItemId && (retailItem.SelectedVariant?.Id ?? string.Empty) == lineResponse.VariantId);

                if (retailItem != null)
                {
                    retailItem.Price = new Money(lineResponse.Price, lineResponse.CurrencyCode);
                }
            }

            return items;
        }

        /// <summary>
        /// Returns the ids of items to cross-sell with one item in one store, as the service lists
        /// them.
        /// </summary>
        public List<string> GetCrossSellRetailItemIds(string storeId, string itemId)
        {
            string function = "ItemCrossSelling";
            var dataObject = new { storeId = storeId, itemId = itemId };
            return PostData<List<string>>(dataObject, function, 0);
        }
    }
}
