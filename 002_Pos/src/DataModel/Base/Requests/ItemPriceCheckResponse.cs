/*
 * Holds the priced lines of a price check; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Base.Requests
{
    public class ItemPriceCheckResponse
    {
        public List<ItemPriceCheckLineResponse> ItemPriceCheckLineResponses { get; set; } = new List<ItemPriceCheckLineResponse>();
    }
}
