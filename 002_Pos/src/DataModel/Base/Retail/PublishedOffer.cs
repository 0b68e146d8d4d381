namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class PublishedOffer
    {
        public bool Selected { get; set; }
    }
}
