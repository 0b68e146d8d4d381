/*
 * Builds a number culture for a decimal format by cloning the invariant culture, which is
 * read-only and cannot be changed directly. DecimalComma sets comma as the decimal separator and
 * point as the group separator; DecimalPoint leaves the invariant settings unchanged.
 */
using System.Globalization;

namespace MelriVik.Omni.Domain.DataModel.Base.Utils
{
    public class DecimalUtils
    {
        public enum DecimalFormat
        {
            DecimalComma,
            DecimalPoint
        }

        public static CultureInfo GetCultureInfo(DecimalFormat decimalFormat)
        {
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            if (decimalFormat == DecimalFormat.DecimalComma)
            {
                culture.NumberFormat.NumberDecimalSeparator = ",";
                culture.NumberFormat.NumberGroupSeparator = ".";
            }
            return culture;
        }
    }
}
