/*
 * Wraps the loyalty-contact repository for screens. Its methods are synchronous, so each one is
 * pushed onto the thread pool with Task.Run to keep the UI thread free while it runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.Services.Pos.LoyaltyContacts;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.LoyaltyContacts;

namespace Presentation.Models
{
    // Loyalty members, live from the service.
    public class LoyaltyContactModel : BaseModel
    {
        private readonly ILoyaltyContactRepository loyaltyContactRepository = new LoyaltyContactRepository();

        public LoyaltyContactModel(Context context) : base(context, null, true)
        {
        }

        public Task<MemberContact> GetLoyaltyContactByContactId(string contactId)
        {
            // The lookups go through CallServiceAsync: a progress dialog shows while waiting, and
            // on an error the message is logged and shown and the result is null.
            return CallServiceAsync(Resource.String.LoyaltyContactModelLoadingLoyaltyContact, () => Task.Run(() => loyaltyContactRepository.ContactGetById(contactId)));
        }

        public Task<MemberContact> GetLoyaltyContactByCardId(string cardId)
        {
            return CallServiceAsync(Resource.String.LoyaltyContactModelLoadingLoyaltyContact, () => Task.Run(() => loyaltyContactRepository.ContactGetByCardId(cardId)));
        }

        public Task<List<MemberContact>> ContactSearch(ContactSearchType searchType, string search)
        {
            return CallServiceAsync(Resource.String.LoyaltyContactModelSearchingLoyaltyContacts, () => Task.Run(() => loyaltyContactRepository.ContactSearch(searchType, search)));
        }

        // The contact as the service created it, or null when it could not be created.
        public async Task<MemberContact> ContactCreate(MemberContact contact)
        {
            try
            {
                // Unlike the lookups, creating a contact shows no progress dialog. The catch below
                // gives the same null-on-failure result as CallServiceAsync.
                return await Task.Run(() => loyaltyContactRepository.ContactCreate(contact));
            }
            catch (Exception ex)
            {
                await HandleUIExceptionAsync(ex);
                return null;
            }
        }
    }
}
