/*
 * Passes a staff lookup by id straight to the injected IStaffRepository and returns its result
 * unchanged.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.Services.Pos.Staffs
{
    public class StaffService
    {
        private IStaffRepository staffRepository;

        public StaffService(IStaffRepository staffRepository)
        {
            this.staffRepository = staffRepository;
        }

        public Staff GetUser(string staffId)
        {
            return staffRepository.GetUser(staffId);
        }
    }
}
