/*
 * Declares one concrete response class for each kind of replicated data, each closing the generic
 * ReplResponse over its element type so it can be named without type arguments.
 */
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Replication;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Items;

namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplSystemSettingsResponse : ReplResponse<ReplSystemSetting> { }
    public class ReplTerminalResponse : ReplResponse<Terminal> { }
    public class ReplStoreTenderTypeCurrencyResponse : ReplResponse<StoreTenderTypeCurrency> { }
    public class ReplPluResponse : ReplResponse<PLUMenuRetailItem> { }
    public class ReplStaffStoreLinkResponse : ReplResponse<ReplStaffStoreLink> { }
    public class ReplHospActionResponse : ReplResponse<HospAction> { }
    public class ReplHospDiningTblMainStatusResponse : ReplResponse<HospMainStatus> { }
    public class ReplHospStandardTextResponse : ReplResponse<HospStandardText> { }
    /// <summary>
    /// The action-set and colour-set pairs below have identical base types, so only the class name
    /// tells an action-set response from a colour-set response.
    /// </summary>
    public class ReplHospStatusActionSetResponse : ReplResponse<ReplHospStatusSet> { }
    public class ReplHospStatusActionSetlineResponse : ReplResponse<ReplHospStatusSetLine> { }
    public class ReplHospStatusColorSetResponse : ReplResponse<ReplHospStatusSet> { }
    public class ReplHospStatusColorSetlineResponse : ReplResponse<ReplHospStatusSetLine> { }
    public class ReplHospTypeResponse : ReplResponse<HospType> { }
    public class ReplRestaurantMenuTypeResponse : ReplResponse<RestaurantMenuType> { }
}
