/*
 * Holds the id of one replicated hospitality action; ReplHospActionResponse is declared over this
 * type.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospAction
    {
        public string Id { get; set; }
    }
}
