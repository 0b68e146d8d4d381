/*
 * Whether a log entry came from the application itself or from an integration.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Log
{
    public enum LogType
    {
        Application,
        Integration
    }
}
