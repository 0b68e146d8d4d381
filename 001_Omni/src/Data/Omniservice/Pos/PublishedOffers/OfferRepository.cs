/*
 * Fetches published offers for the point of sale by sending card, item and store ids together to
 * one endpoint through the inherited PostData call, and returns its list result unchanged.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Base.PublishedOffers;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;
using System.Collections.Generic;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.PublishedOffers
{
    public class OfferRepository : BaseRepository, IPublishedOfferRepository
    {
        public List<PublishedOffer> GetPublishedOffers(string cardId, string itemId, string storeId)
        {
            const string URL = "POSPublishedOffersGetByCardId";
            var req = new
            {
               cardId,
               itemId,
               storeId
            };

            return PostData<List<PublishedOffer>>(req, URL);
        }
    }
}
