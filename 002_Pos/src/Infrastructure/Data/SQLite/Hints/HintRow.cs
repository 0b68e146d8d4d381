/*
 * Row class of the Hint table: the composite Key is the primary key, and StaffId is indexed so all
 * rows of one staff can be found or deleted together.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hints
{
    [Table("Hint")]
    public class HintRow
    {
        // StaffId|HintType
        [PrimaryKey]
        public string Key { get; set; }
        [Indexed]
        public string StaffId { get; set; }
        public Hint.HintTypes HintType { get; set; }
        public int ShowCountLeft { get; set; }
    }
}
