/*
 * Asks a remote service for item recommendations, and whether recommendations are enabled, through
 * the inherited PostData call. GetRecommendedItemIDList flattens the item ids into one
 * comma-separated string and skips the remote call when that string is empty. It then reduces the
 * returned RecommendedItem objects to their Id values.
 */
using MelriVik.Omni.Domain.DataModel.Loyalty.Items;
using MelriVik.Omni.Domain.Services.Pos.Recommendations;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;
using System.Collections.Generic;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Recommendations
{
    public class RecommendationsRepository : BaseRepository, IRecommendationsRepository
    {
        public List<string> GetRecommendedItemIDList(string userID, string storeID, List<string> itemIDs)
        {
            const string URL = "RecommendedItemsGet";

            string itemIds = string.Empty;
            List<string> recommendedItems = new List<string>();

            // A comma is added only once the string already holds something, so A, B, C yields
            // "A,B,C".
            foreach (var id in itemIDs)
            {
                if (itemIds != string.Empty)
                    itemIds += ",";

                itemIds += id;
            }
            // An empty list, or one whose ids are all empty strings, returns an empty list without
            // calling the service.
            if (itemIds == string.Empty)
            {
                return recommendedItems;
            }

            var req = new
            {
                userID,
                storeID,
                itemIds
            };

            List<RecommendedItem> list = PostData<List<RecommendedItem>>(req, URL);
            foreach (var item in list)
            {
                recommendedItems.Add(item.Id);
            }

            return recommendedItems;
        }

        public bool IsActive()
        {
            const string URL = "RecommendedActive";
            // The endpoint takes no arguments, so an empty anonymous object is sent.
            var req = new
            {
            };
            return PostData<bool>(req, URL);
        }
    }
}
