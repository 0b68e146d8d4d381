/*
 * Declares a recommendation source that maps a user, a store and item ids to recommended item ids,
 * and reports whether it is active.
 */
using System;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;

namespace MelriVik.Omni.Domain.Services.Pos.Recommendations
{
    public interface IRecommendationsRepository
    {
        List<String> GetRecommendedItemIDList(string userID, string storeID, List<String> itemIDs);
        Boolean IsActive();
    }
}
