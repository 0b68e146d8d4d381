/*
 * An offer with an id, a description and a Selected flag.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class PublishedOffer
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public bool Selected { get; set; }
    }
}
