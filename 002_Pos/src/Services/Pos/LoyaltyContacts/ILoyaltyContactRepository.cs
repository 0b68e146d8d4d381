/*
 * Extends the member contact repository with contact lookups by id or card id and a typed search,
 * each count parameter defaulting to 500.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.Services.Loyalty.MemberContacts;

namespace MelriVik.Omni.Domain.Services.Pos.LoyaltyContacts
{
    public interface ILoyaltyContactRepository : IMemberContactRepository
    {
        MemberContact ContactGetById(string id, int numberOfTrans = 500);

        MemberContact ContactGetByCardId(string cardId);

        List<MemberContact> ContactSearch(ContactSearchType searchType, string search, int maxNumberOfRowsReturned = 500);
    }
}
