/*
 * Looks up loyalty member contacts for the point of sale. Each method builds a small anonymous
 * request and passes it, with an endpoint name, to the PostData method inherited from
 * MemberRepository. The lookups share no state, and each returns PostData's result typed as the
 * requested contact type.
 */
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using System.Collections.Generic;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Loyalty.Members;
using MelriVik.Omni.Domain.Services.Pos.LoyaltyContacts;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.LoyaltyContacts
{
    public class LoyaltyContactRepository : MemberRepository, ILoyaltyContactRepository
    {
        /// <summary>
        /// maxNumberOfRowsReturned defaults to 500 when omitted. It is forwarded unchanged and not
        /// checked here, so zero or negative values pass through as given.
        /// </summary>
        public List<MemberContact> ContactSearch(ContactSearchType searchType, string search, int maxNumberOfRowsReturned = 500)
        {
            const string URL = "MemberContactSearch";
            var req = new
            {
                searchType,
                search,
                maxNumberOfRowsReturned
            };

            return PostData<List<MemberContact>>(req, URL);
        }

        public MemberContact ContactGetById(string id,int numberOfTrans)
        {
            const string URL = "MemberContactGetById";
            var req = new
            {
                id, numberOfTrans
            };
            
            return PostData<MemberContact>(req, URL);            
        }

        public MemberContact ContactGetByCardId(string cardId)
        {
            // Unlike the other two lookups, this endpoint name has no Member prefix.
            const string URL = "ContactGetByCardId";
            var req = new
            {
              cardId
            };
            return PostData<MemberContact>(req, URL);
        }
    }
}
