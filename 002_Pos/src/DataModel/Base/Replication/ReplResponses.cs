/*
 * Gives each replicated record type its own concrete response class, since the generic
 * ReplResponse is abstract. Each class carries a batch's Records, LastKey, MaxKey and
 * RecordsRemaining, which Main's Replicate reads to store rows and to decide whether to fetch
 * again.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;

namespace MelriVik.Omni.Domain.DataModel.Base.Replication
{
    public class ReplItemResponse : ReplResponse<RetailItem> { }
    public class ReplItemUnitOfMeasureResponse : ReplResponse<ItemUnitOfMeasure> { }
    public class ReplBarcodeResponse : ReplResponse<Barcode> { }
    public class ReplBarcodeMaskResponse : ReplResponse<BarcodeMask> { }
    public class ReplBarcodeMaskSegmentResponse : ReplResponse<BarcodeMaskSegment> { }
    public class ReplExtendedVariantValuesResponse : ReplResponse<ExtendedVariant> { }
    public class ReplItemCategoryResponse : ReplResponse<ReplItemCategory> { }
    public class ReplProductGroupResponse : ReplResponse<ReplProductGroup> { }
    public class ReplStaffResponse : ReplResponse<Staff> { }
    public class ReplUnitOfMeasureResponse : ReplResponse<UnitOfMeasure> { }
    public class ReplItemVariantRegistrationResponse : ReplResponse<VariantRegistration> { }
    /// <summary>
    /// ReplPrice, ReplTaxSetup, ReplDiscount, ReplItemCategory, ReplProductGroup and
    /// ReplStoreTenderType are flat records from the Replication namespace; the other responses
    /// reuse domain classes.
    /// </summary>
    public class ReplPriceResponse : ReplResponse<ReplPrice> { }
    public class ReplCurrencyResponse : ReplResponse<Currency> { }
    public class ReplCurrencyExchRateResponse : ReplResponse<CurrencyExchRate> { }
    public class ReplCustomerResponse : ReplResponse<Customer> { }
    public class ReplDiscountResponse : ReplResponse<ReplDiscount> { }
    public class ReplStoreResponse : ReplResponse<Store> { }
    public class ReplTaxSetupResponse : ReplResponse<ReplTaxSetup> { }
    public class ReplTenderTypeResponse : ReplResponse<TenderType> { }
    public class ReplStoreTenderTypeResponse : ReplResponse<ReplStoreTenderType> { }
}
