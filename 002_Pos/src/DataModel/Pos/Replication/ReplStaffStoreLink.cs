/*
 * Links a staff member to a store, together with the hospitality type to use by default there.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Replication
{
    public class ReplStaffStoreLink
    {
        public string StaffId { get; set; }
        public string StoreId { get; set; }
        public string DefaultHospType { get; set; }
    }
}
