// Stand-in for the Android host (Xamarin.Android): shared preferences kept in a file of the app's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Android.Content
{
    /// <summary>
    /// Every value is stored as a string, so a typed getter parses whatever is under its key.
    /// Android instead throws ClassCastException on a type mismatch. Here GetBoolean of a
    /// non-boolean value gives false.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal SharedPreferences(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                }
            }
        }

        public bool Contains(string key)
        {
            lock (values)
            {
                return values.ContainsKey(key);
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out string value) ? value : defValue;
            }
        }

        public int GetInt(string key, int defValue)
        {
            return (int)GetLong(key, defValue);
        }

        public long GetLong(string key, long defValue)
        {
            string value = GetString(key, null);
            return value == null ? defValue : long.Parse(value, CultureInfo.InvariantCulture);
        }

        public bool GetBoolean(string key, bool defValue)
        {
            string value = GetString(key, null);
            return value == null ? defValue : value == "true";
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private void Apply(Dictionary<string, string> changes)
        {
            lock (values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                return PutLong(key, value);
            }

            public ISharedPreferencesEditor PutLong(string key, long value)
            {
                changes[key] = value.ToString(CultureInfo.InvariantCulture);
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = value ? "true" : "false";
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                changes[key] = null;
                return this;
            }

            public bool Commit()
            {
                owner.Apply(changes);
                return true;
            }

            /// <summary>
            /// The file is written at once on the calling thread, unlike Android, whose apply
            /// writes to disk in the background.
            /// </summary>
            public void Apply()
            {
                owner.Apply(changes);
            }
        }
    }
}
