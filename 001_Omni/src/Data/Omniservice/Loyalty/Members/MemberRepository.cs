/*
 * Creates a loyalty member contact on the service: the contact is posted under the field name
 * contact to ContactCreate, and the contact in the reply is returned.
 */
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.Services.Loyalty.MemberContacts;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Loyalty.Members
{
    public class MemberRepository : BaseRepository, IMemberContactRepository
    {
        public MemberContact ContactCreate(MemberContact contact)
        {
            const string URL = "ContactCreate";
            var req = new
            {
                contact
            };

            return PostData<MemberContact>(req, URL);
        }
    }
}
