using System;
using System.Threading.Tasks;
using Android.Content;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Setup.SpecialCase;
using MelriVik.Omni.Domain.Services.Pos.Staffs;
using Presentation.Utils;

namespace Presentation.Models
{
    public class UserModel : BaseModel
    {
        private readonly IStaffRepository staffRepository = new UserRepository();

        public UserModel(Context context, bool showErrorDialogs) : base(context, null, showErrorDialogs)
        {
        }

        // Logs the staff in on the current terminal: the terminal's Staff is the staff, or an UnknownStaff when
        // the staff or the password is wrong.
        public async Task Login(string userName, string password)
        {
            try
            {
                var staff = await Task.Run(() => staffRepository.LoginUser(userName, password));
                AppData.TerminalGetCurrent(Context).Staff = staff;
                if (staff is UnknownStaff)
                {
                    await ShowDialogAsync(Resource.String.UserModelUsernamePasswordInvalid);
                }
                else
                {
                    PreferenceUtils.SetString(Context, "StaffLoggedIn", staff.Id);
                    // A sale left unfinished (auto log-off, a crash) comes back: the home screen re-opens it
                    AppData.Transaction = new TransactionModel(Context).LoadUnconcludedTransaction();
                }
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
            }
        }
    }
}
