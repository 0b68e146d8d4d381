/*
 * Builds a MemberContact from an id alone, setting nothing else.
 */
namespace MelriVik.Omni.Domain.DataModel.Loyalty.Members.SpecialCase
{
    public class UnknownMemberContact : MemberContact
    {
        public UnknownMemberContact(string id)
        {
            Id = id;
        }
    }
}
