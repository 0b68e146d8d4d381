// Stand-in for the maker's licence server client. No licence server can be reached here, so no device is
// licensed: every check answers that the licence is not valid.
namespace MelriVik.Omni.Licence
{
    public static class ServerLicence
    {
        public enum LicenceStatus
        {
            Valid,
            AccountNumberInValid,
            ModulesInValid,
            NotValid
        }

        public static LicenceStatus IsValidLicense(string uniqueDeviceId)
        {
            return LicenceStatus.NotValid;
        }
    }
}
