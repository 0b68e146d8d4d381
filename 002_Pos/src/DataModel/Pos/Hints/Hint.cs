/*
 * Records, for each staff member and kind of hint, how many more times that hint is still to be
 * shown; the nested enum names the screens and situations a hint can belong to.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hints
{
    public class Hint
    {
        public enum HintTypes
        {
            FullscreenPOS,
            SalesPOS,
            HospitalityScanningPOS,
            SalesStock,
            SalesQuantityOver
        }

        public string StaffId { get; set; }
        public HintTypes HintType { get; set; }
        public int ShowCountLeft { get; set; }
    }
}
