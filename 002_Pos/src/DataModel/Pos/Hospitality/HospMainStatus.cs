/*
 * A dining-table main status: an id paired with a description.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospMainStatus
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }
}
