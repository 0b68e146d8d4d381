/*
 * Reads and writes single settings in the SystemSetting table as string pairs, opening one
 * connection per call.
 */
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.Services.Pos.SystemSettings;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.SystemSettings
{
    public class SystemSettingsRepository : ISystemSettingsRepository
    {
        public void Save(string id, string value)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // InsertOrReplace overwrites the value for an existing id, so saving twice keeps
                // one row holding the latest value.
                db.InsertOrReplace(new SystemSettingRow { Id = id, Value = value });
            }
        }

        // Null when the setting is not known
        public string GetSystemSettingValueById(string id)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return db.Find<SystemSettingRow>(id)?.Value;
            }
        }
    }
}
