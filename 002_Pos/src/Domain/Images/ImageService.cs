/*
 * Serves image lookups, by image id or as a store's printer logo, by passing each request
 * unchanged to an injected repository. The async variants run the same synchronous lookup on a
 * thread-pool thread so callers can await it.
 */
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.Services.Pos.Images;

namespace MelriVik.Mobile.POS.Core.Domain.Images
{
    public class ImageService
    {
        IImageRepository iImageRepository;

        public ImageService(IImageRepository iImageRepository)
        {
            this.iImageRepository = iImageRepository;
        }

        public ImageView ImageGetById(string id, ImageSize imageSize)
        {
            return iImageRepository.ImageGetById(id, imageSize);
        }

        public ImageView ImagePrinterLogoGetByStoreId(string storeId, ImageSize imageSize)
        {
            return iImageRepository.ImagePrinterLogoGetByStoreId(storeId, imageSize);
        }

        /// <summary>
        /// Task.Run moves the blocking repository call off the calling thread, and any exception it
        /// throws surfaces when the returned task is awaited.
        /// </summary>
        public async Task<ImageView> ImageGetByIdAsync(string id, ImageSize imageSize)
        {
            return await Task.Run(() => ImageGetById(id, imageSize));
        }

        public async Task<ImageView> ImagePrinterLogoGetByStoreIdAsync(string storeId, ImageSize imageSize)
        {
            return await Task.Run(() => ImagePrinterLogoGetByStoreId(storeId, imageSize));
        }
    }
}
