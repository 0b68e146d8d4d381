/*
 * Returns the published offers that match a card id, an item id and a store id.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.Services.Base.PublishedOffers
{
    public interface IPublishedOfferRepository
    {
        List<PublishedOffer> GetPublishedOffers(string cardId, string itemId, string storeId);
    }
}
