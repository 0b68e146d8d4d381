/*
 * A replicated standard text: an id paired with its text.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospStandardText
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
