/*
 * Holds one image string and a Crossfade flag for showing it.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class ImageView
    {
        public string Image { get; set; }
        public bool Crossfade { get; set; }
    }
}
