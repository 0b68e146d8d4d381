/*
 * Fetches image views for point-of-sale use through the inherited PostData call: one by image id,
 * one as a store's printer logo, each sending its key and the wanted ImageSize.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Pos.Images;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Images
{
    public class ImageRepository : BaseRepository, IImageRepository
    {
        public ImageView ImageGetById(string id, ImageSize imageSize)
        {
            string function = "ImageMPOSGetById";
            var dataObject = new { id = id, imageSize = imageSize };
            return PostData<ImageView>(dataObject, function, 0);
        }
        /// <summary>
        /// Same pattern as the lookup above, but keyed by store and posted under the printer-logo
        /// function name.
        /// </summary>
        public ImageView ImagePrinterLogoGetByStoreId(string storeId, ImageSize imageSize)
        {
            string function = "ImagePrinterLogoGetByStoreId";
            var dataObject = new { storeId = storeId, imageSize = imageSize };
            return PostData<ImageView>(dataObject, function, 0);
        }
    }
}
