/*
 * Reads staff from the local SQLite Staff table and checks logins against the stored password.
 * LoginUser builds on GetUser, so both open one connection per call and return an UnknownStaff
 * instead of null.
 */
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Domain.Services.Pos.Staffs;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users
{
    public class UserRepository : IStaffRepository
    {
        public Staff GetUser(string userId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                var row = db.Find<StaffRow>(userId);
                return row == null ? new UnknownStaff(userId) : new Staff { Id = row.Id, Password = row.Password };
            }
        }

        // UnknownStaff when the staff is not known or the password is wrong
        public Staff LoginUser(string userId, string password)
        {
            var staff = GetUser(userId);
            // The comparison is exact and case-sensitive. A wrong password gives a new
            // UnknownStaff with the id asked for, not the staff that was found.
            return staff is UnknownStaff || staff.Password != password ? new UnknownStaff(userId) : staff;
        }
    }
}
