/*
 * Authorization state printed on a tender receipt; NA is first and so is the default.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public enum PrintTenderStatus
    {
        NA,
        Authorized,
        Supervisor,
        Unauthorized
    }
}
