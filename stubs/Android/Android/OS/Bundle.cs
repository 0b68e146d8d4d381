// Stand-in for the Android host (Xamarin.Android): android.os.Bundle, typed key/value pairs.
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        internal Bundle(Bundle other)
        {
            foreach (var pair in other.Values)
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public bool ContainsKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public string GetString(string key)
        {
            return Values.TryGetValue(key, out object value) ? value as string : null;
        }

        public string GetString(string key, string defaultValue)
        {
            return GetString(key) ?? defaultValue;
        }

        public bool GetBoolean(string key)
        {
            return Values.TryGetValue(key, out object value) && value is bool b && b;
        }

        public int GetInt(string key)
        {
            return Values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public double GetDouble(string key)
        {
            return Values.TryGetValue(key, out object value) && value is double d ? d : 0;
        }

        public void PutBoolean(string key, bool value)
        {
            Values[key] = value;
        }

        public void PutInt(string key, int value)
        {
            Values[key] = value;
        }

        public void Remove(string key)
        {
            Values.Remove(key);
        }
    }
}
