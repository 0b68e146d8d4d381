// Stand-in for the Android host (Xamarin.Android): android.content.SharedPreferences.
namespace Android.Content
{
    /// <summary>
    /// Unlike Android's SharedPreferences, it has no float, string-set or all-entries getters and
    /// no change listeners.
    /// </summary>
    public interface ISharedPreferences
    {
        bool Contains(string key);

        string GetString(string key, string defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        bool GetBoolean(string key, bool defValue);

        ISharedPreferencesEditor Edit();
    }
}
