// Stand-in for the maker's trial licence: there is no trial period, so no trial is valid and no day is left.
namespace MelriVik.Omni.Licence
{
    public static class TrialLicence
    {
        public static bool IsValidTrialLicense()
        {
            return false;
        }

        public static int TrialPeriodDaysLeft()
        {
            return 0;
        }
    }
}
