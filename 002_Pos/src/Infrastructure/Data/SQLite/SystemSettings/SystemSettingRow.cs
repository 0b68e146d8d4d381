/*
 * Key-value row of the SystemSetting table; Id is the setting name and primary key.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.SystemSettings
{
    [Table("SystemSetting")]
    public class SystemSettingRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
