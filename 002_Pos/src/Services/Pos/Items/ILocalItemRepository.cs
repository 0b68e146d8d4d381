using System;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace MelriVik.Omni.Domain.Services.Pos.Items
{
    /// <summary>
    /// Local item access. Price checks, stock and image lookups by item belong to
    /// IRemoteItemRepository, not to this interface.
    /// </summary>
    public interface ILocalItemRepository : IItemRepository
    {
        /// <summary>
        /// This method gets almost all information known about the Item.
        /// It fills in the following properties for the RetailItem:
        ///     Id, Description, Price, LineDiscount AmountInclTax, Variants (A list of item variants, if items are related), VariantIds (A list of IDs of the itwes variants)  
        ///     ImageId, UnitOFMeasure,UnitOfMeasures (A list of items UOM's), SpecialGroups (nolist of names), Vendor.
        ///     Barcode will be in the RetailItem, too, but this is JUST the Barcode.ID (unless the item was found with its normal ITEMID, then its empty).
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="uomId"></param>
        /// <returns></returns>
        RetailItem GetRetailItemById(string itemId, string uomId = "");

        /// <summary>
        /// This method gets almost all information known about the Item, by Barcode.ToUpper().
        /// It fills in the following properties for the RetailItem:
        ///     Id, Description, Price, LineDiscount AmountInclTax, Variants (A list of item variants, if items are related), VariantIds (A list of IDs of the itwes variants)  
        ///     ImageId, UnitOFMeasure,UnitOfMeasures (A list of items UOM's), SpecialGroups (nolist of names), Vendor.
        ///     Barcode will be in the RetailItem, too, but this is JUST the Barcode.ID (unless the item was found with its normal ITEMID, then its empty).
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="uomId"></param>
        /// <returns></returns>
        RetailItem GetRetailItemByBarcode(string barcode, string uomId = "");

        /// <summary>
        /// Returns every item with no filter; loadDetails is the only control over how much each
        /// item carries.
        /// </summary>
        List<RetailItem> GetRetailItems(bool loadDetails);

        /// <summary>
        /// One free-text string is the whole query; which item fields it matches is left to the
        /// implementation.
        /// </summary>
        List<RetailItem> GetRetailItemsByItemSearch(string searchString);
        List<PLUMenuRetailItem> GetPLUMenuRetailItems();

        UnitOfMeasure UnitOfMeasureGetById(string id);

        List<VariantRegistration> GetVariantsByItemId(string itemId);

        /// <summary>
        /// Gives the units an item can be sold in; the by-id and by-barcode lookups take a uomId
        /// that defaults to an empty string.
        /// </summary>
        List<ItemUnitOfMeasure> ItemUnitOfMeasuresGetByItemId(string itemId);
    }
}
