/*
 * A staff member's id and password text.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public class Staff
    {
        public string Id { get; set; }
        public string Password { get; set; }
    }
}
