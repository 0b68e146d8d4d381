/*
 * Typed get and set helpers over a single private SharedPreferences file named PosPreferences.
 * Each call looks the file up again from the context. Each write opens an editor, makes one change
 * and commits it synchronously, so the value is stored when the call returns.
 */
using Android.Content;

namespace Presentation.Utils
{
    public static class PreferenceUtils
    {
        private const string PreferencesName = "PosPreferences";

        /// <summary>
        /// defaultValue comes back when the key is missing. A key stored with another type makes
        /// Android throw a ClassCastException.
        /// </summary>
        public static string GetString(Context context, string key, string defaultValue)
        {
            return Preferences(context).GetString(key, defaultValue);
        }

        public static int GetInt(Context context, string key, int defaultValue)
        {
            return Preferences(context).GetInt(key, defaultValue);
        }

        public static bool GetBool(Context context, string key, bool defaultValue)
        {
            return Preferences(context).GetBoolean(key, defaultValue);
        }

        public static long GetLong(Context context, string key, long defaultValue)
        {
            return Preferences(context).GetLong(key, defaultValue);
        }

        public static void SetString(Context context, string key, string value)
        {
            Preferences(context).Edit().PutString(key, value).Commit();
        }

        public static void SetInt(Context context, string key, int value)
        {
            Preferences(context).Edit().PutInt(key, value).Commit();
        }

        public static void SetBool(Context context, string key, bool value)
        {
            Preferences(context).Edit().PutBoolean(key, value).Commit();
        }

        public static void SetLong(Context context, string key, long value)
        {
            Preferences(context).Edit().PutLong(key, value).Commit();
        }

        public static void Remove(Context context, string key)
        {
            Preferences(context).Edit().Remove(key).Commit();
        }

        private static ISharedPreferences Preferences(Context context)
        {
            // Private mode: only this app can read or write the file.
            return context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
        }
    }
}
