/*
 * Fills the static connection settings that all repositories share, and checks that the service
 * answers. InitWebService must run before any post, since PostData builds its address from Url; a
 * timeout of 0 falls back to 100 seconds.
 */
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Utils
{
    public class Utils : BaseRepository
    {
        public enum AppType
        {
            App,
            MobilePOS
        }

        // Where and how the repositories reach the service; timeout in seconds, 0 = default
        public static void InitWebService(string deviceId, AppType appType, string url, int timeout, string languageCode)
        {
            DeviceId = deviceId;
            Url = url;
            TimeoutSeconds = timeout;
            LanguageCode = languageCode;
        }

        public string PingServer()
        {
            return PostData<string>(new { }, "Ping");
        }
    }
}
