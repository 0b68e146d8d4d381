/*
 * Declares image reads by image id or, for the printer logo, by store id, each at a requested
 * ImageSize.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.Services.Pos.Images
{
    public interface IImageRepository
    {
        ImageView ImageGetById(string id, ImageSize imageSize);

        ImageView ImagePrinterLogoGetByStoreId(string storeId, ImageSize imageSize);
    }
}
