/*
 * Builds a TenderType from an id alone, setting nothing else.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.TenderTypes.SpecialCase
{
    public class UnknownTenderType : TenderType
    {
        public UnknownTenderType(string id)
        {
            Id = id;
        }
    }
}
