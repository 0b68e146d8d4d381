/*
 * sqlite-net mappings for stores and terminals. Each row is keyed by a string Id, and a terminal
 * points at its store, and at its optional staff, by id.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals
{
    [Table("Store")]
    public class StoreRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string CurrencyCode { get; set; }
    }

    [Table("Terminal")]
    public class TerminalRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string StaffId { get; set; }
        public string DefaultHospType { get; set; }
        public int AutoLogOffAfterMin { get; set; }
        public int TerminalType { get; set; }
    }
}
