/*
 * Declares string-keyed storage of system setting values: save and read by id.
 */
namespace MelriVik.Omni.Domain.Services.Pos.SystemSettings
{
    public interface ISystemSettingsRepository
    {
        void Save(string id, string value);

        string GetSystemSettingValueById(string id);
    }
}
