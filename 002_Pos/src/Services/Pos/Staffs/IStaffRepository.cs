/*
 * Declares staff lookup by user id and login by user id and password.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.Services.Pos.Staffs
{
    public interface IStaffRepository
    {
        Staff GetUser(string userId);
        Staff LoginUser(string userId, string password);
    }
}
