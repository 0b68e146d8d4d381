using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace MelriVik.Omni.Domain.Services.Pos.Items
{
    /// <summary>
    /// Remote item access adds images, stock and price checks on top of IItemRepository.
    /// RetailItemPriceCheck and RetailItemPriceCheckInTransaction each have two overloads: one item
    /// returns a decimal price, a list returns the list of items. Per their own docs the list forms
    /// leave image ids and detail flags unset.
    /// </summary>
    public interface IRemoteItemRepository : IItemRepository
    {
        /// <summary>
        /// One image for an item, while ImagesGetByVariantId returns a list; both take the wanted
        /// ImageSize.
        /// </summary>
        ImageView ImageGetByRetailItemId(string itemId, ImageSize imageSize);

        /// <summary>
        /// Needs both itemId and variantId; the result is a list even when one image matches.
        /// </summary>
        List<ImageView> ImagesGetByVariantId(string itemId, string variantId, ImageSize imageSize);

        /// <summary>
        /// Stock is asked for per store, terminal, item and variant. The interface sets no range or
        /// default for arrivingInStockInDays; the value is passed through as given.
        /// </summary>
        List<InventoryResponse> RetailItemsInStockGet(string storeId, string terminalId, string itemId, string variantId, int arrivingInStockInDays);

        /// <summary>
        /// This check MUST be performed when an item is scanned, and you need to add it to the transaction list.
        /// It will fill in the following prooperties for the item object:
        ///     Id, Description, Price, LineDiscount AmountInclTax, Variants (A list of item variants, if items are related), VariantIds (A list of IDs of the itwes variants)  
        ///     ImageId, UnitOFMeasure,UnitOfMeasures (A list of items UOM's), SpecialGroups (nolist of names), Vendor.
        ///     
        /// After this routine has been called, the item object will have all data available for it, so it can be used in a number of data entry screens, and 
        /// later, added to the transaction object before it is stored in the database. This means that after this call, the item is ready to use.
        /// Besides filling in the procerties with data that was perhaps missing, it will also check the price against the BOB POS, so the price is sure to be correct.
        /// 
        /// If item.Description is 'ITEM NOT FOUND' then something failed, so not all properties are filled in (All the normal failure modes, like timeout etc).
        /// Notice though: There is one cause for an item not being found, that is the item desn't have a valid barcode. In that case, item.Description and item.Id will be
        /// 'Barcode.ID', so users can choose to create a matching Item.Id and link the given Barcode to it, 
        /// perhaps using the Mobile.POS.Core.ItemRepository SaveAssignBarcodeToItem method, after itemId has been set to BarcodeId
        /// 
        /// The price is set to -1 if it doesn't exist for the specific UOM. So if you have more than one UOM for an item, be sure to change to price before you call this again with different UOM
        /// </summary>
        /// <param name="item"></param>
        /// <param name="terminal"> must contain Terminalnumber, StoreId , and Currency code from Store</param>
        /// <returns></returns>
        decimal RetailItemPriceCheck(RetailItem item, Terminal terminal);


        /// <summary>
        /// Just like the method above, but this will also check any loyalty programs that gives discounts on items, and any other active discounts.
        /// 
        /// The achtive transaction object, is what you last posted to the Terminal object, for the Terminal asked for
        /// </summary>
        /// <param name="item"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        decimal RetailItemPriceCheckInTransaction(RetailItem item, RetailTransaction transaction);

        /// <summary>
        /// Check the prices on several items.
        /// For a description of the properties filled in, see RetailItemPriceCheck above. The Only difference is that "ImagesId" and "Detailsloaded", will
        /// not have values, as the call would take too long, if we filled in all Properties of all the items
        /// 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="terminal">must contain Terminalnumber, StoreId , and Currency code from Store</param>
        /// <returns></returns>
        List<RetailItem> RetailItemPriceCheck(List<RetailItem> items, Terminal terminal);

        /// <summary>
        /// Check the prices on several items.
        /// For a description of the properties filled in, see RetailItemPriceCheck above. The Only difference is that "ImagesId" and "Detailsloaded", will
        /// not have values, as the call would take too long, if we filled in all Properties of all the items
        /// 
        /// The active transaction is what was last posted to the BOB POS
        /// </summary>
        /// <param name="items"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RetailItem> RetailItemPriceCheckInTransaction(List<RetailItem> items, RetailTransaction transaction);

        /// <summary>
        /// Returns a List of recommended RetailItemIds from their list of itemIds
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        List<string> GetCrossSellRetailItemIds(string storeId, string itemId);


    }
}
