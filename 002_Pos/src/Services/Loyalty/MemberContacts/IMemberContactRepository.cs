/*
 * Storage contract for creating a loyalty member contact, returning a MemberContact.
 */
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;

namespace MelriVik.Omni.Domain.Services.Loyalty.MemberContacts
{
    public interface IMemberContactRepository
    {
        MemberContact ContactCreate(MemberContact contact);
    }
}
