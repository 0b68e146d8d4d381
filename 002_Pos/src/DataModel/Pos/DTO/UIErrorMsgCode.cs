/*
 * Lists codes for errors shown to the user; UIException turns a code into its exception message.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.DTO
{
    public enum UIErrorMsgCode
    {
        ErrorReplicatingHospStatus
    }
}
