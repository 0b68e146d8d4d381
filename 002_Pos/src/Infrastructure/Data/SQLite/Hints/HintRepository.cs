/*
 * Stores per-staff hint counters in the Hint table. Key builds the composite primary key that is
 * shared by reads and saves, so both reach the same row, and each call opens and disposes its own
 * connection.
 */
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.Services.Pos.Hints;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hints
{
    public class HintRepository : IHintRepository
    {
        public Hint GetHint(string staffId, Hint.HintTypes hintType)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = db.Find<HintRow>(Key(staffId, hintType));
                return row == null ? null : new Hint { StaffId = row.StaffId, HintType = row.HintType, ShowCountLeft = row.ShowCountLeft };
            }
        }

        public void SaveHint(Hint hint)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // InsertOrReplace overwrites the counter when the same staff and type are saved
                // again, so no second row is added.
                db.InsertOrReplace(new HintRow { Key = Key(hint.StaffId, hint.HintType), StaffId = hint.StaffId, HintType = hint.HintType, ShowCountLeft = hint.ShowCountLeft });
            }
        }

        // Forgets the staff's hints, so each is shown again
        public void ResetHints(string staffId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Deletes by the indexed StaffId column rather than by key, so every hint type of
                // that staff goes in one statement.
                db.Execute("DELETE FROM Hint WHERE StaffId = ?", staffId);
            }
        }

        private static string Key(string staffId, Hint.HintTypes hintType)
        {
            // For staff "S1" the key is "S1|" followed by the enum's ToString text.
            return staffId + "|" + hintType;
        }
    }
}
