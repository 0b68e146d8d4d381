/*
 * Loyalty account that holds only a point balance.
 */
namespace MelriVik.Omni.Domain.DataModel.Loyalty.Members
{
    public class Account
    {
        public decimal PointBalance { get; set; }
    }
}
