/*
 * Declares per-store tender type lookups: by tender id, by function with or without a
 * foreign-currency flag, and from currency code to tender type id.
 */
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;

namespace MelriVik.Omni.Domain.Services.Pos.TenderTypes
{
    public interface ITenderTypeRepository
    {
        TenderType GetTenderById(string tenderId, string storeId, bool usedTenderType = true);

        TenderType GetTenderType(TenderTypeFunction function, string storeId, bool usedTenderType = true);

        TenderType GetTenderType(TenderTypeFunction function, bool foreignCurrency, string storeId, bool usedTenderType = true);

        string GetTenderTypeIdByCurrencyCode(string currencyCode, string storeId);
    }
}
