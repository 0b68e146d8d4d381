/*
 * Declares two hospitality data sources. IDiningTableRepository lists dining tables for a store,
 * terminal, staff member and hospitality type, and applies a table action request, returning the
 * resulting table. IHospitalityRepository reads GUI and main status entries, hospitality types,
 * restaurant menu types, standard texts, and a staff member's default hospitality type id for a
 * store.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;

namespace MelriVik.Omni.Domain.Services.Pos.Hospitality
{
    public interface IDiningTableRepository
    {
        List<HospDiningTable> GetDiningTablesByHospitalityType(string storeId, string terminalId, string staffId, HospType hospType);
        HospDiningTable DiningTableChangeAction(DiningTableActionRequest request);
    }

    public interface IHospitalityRepository
    {
        HospGuiStatus GetHospGuiStatus(string colorSetId, string guiStatusNo);

        HospMainStatus GetHospMainStatus(string actionSetId, string mainStatusNo);

        HospType GetHospTypeById(string hospitalityTypeId, string storeId);

        List<RestaurantMenuType> GetRestaurantMenuTypesByStoreId(string storeId);

        RestaurantMenuType GetRestaurantMenuTypeByIds(string storeId, string orderId);

        string GetDefaultHospTypeIdByStaffAndStore(string staffId, string storeId);

        List<HospType> GetHospTypes(string storeId, string filterString);

        List<HospStandardText> GetStandardTexts();
    }
}
