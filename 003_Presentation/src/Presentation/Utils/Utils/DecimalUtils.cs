using System.Globalization;
using Android.Content;

namespace Presentation.Utils.Utils
{
    // The number format the user chose in the settings (by default the one of the device's locale), on top of
    // the domain's formats.
    public class DecimalUtils : MelriVik.Omni.Domain.DataModel.Base.Utils.DecimalUtils
    {
        private const string DecimalFormatKey = "DecimalFormat";

        public static DecimalFormat GetDecimalFormat(Context context)
        {
            var localeFormat = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? DecimalFormat.DecimalComma : DecimalFormat.DecimalPoint;
            return (DecimalFormat)PreferenceUtils.GetInt(context, DecimalFormatKey, (int)localeFormat);
        }

        public static void SetDecimalFormat(Context context, DecimalFormat decimalFormat)
        {
            PreferenceUtils.SetInt(context, DecimalFormatKey, (int)decimalFormat);
        }
    }
}
