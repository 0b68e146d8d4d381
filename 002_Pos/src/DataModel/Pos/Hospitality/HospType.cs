/*
 * A hospitality type that names, by id, the colour set and the action set it uses.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospType
    {
        public string Id { get; set; }
        public string ColorSetId { get; set; }
        public string ActionSetId { get; set; }
    }
}
