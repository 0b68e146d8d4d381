/*
 * sqlite-net mapping of the Staff table, keyed by staff id, holding the password.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users
{
    [Table("Staff")]
    public class StaffRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Password { get; set; }
    }
}
