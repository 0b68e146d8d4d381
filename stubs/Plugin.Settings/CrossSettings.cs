// Stand-in for the Plugin.Settings library (Xam.Plugins.Settings): key/value settings that a
// Xamarin app keeps between runs. No registry serves it for net10.0; this keeps the values in a
// small JSON-free text file, one "key=value" a line, in the folder named by SettingsFolder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static ISettings current;

        /// <summary>
        /// The library has no such folder setting: its values live in each platform's own
        /// preferences store.
        /// </summary>
        public static string SettingsFolder { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        public static ISettings Current
        {
            get { return current ?? (current = new FileSettings(SettingsFolder)); }
        }

        /// <summary>
        /// The library has no Reset; clearing the cached instance here makes the next Current read
        /// settings.txt again from SettingsFolder.
        /// </summary>
        public static void Reset()
        {
            current = null;
        }
    }

    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }

    internal class FileSettings : ISettings
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public FileSettings(string folder)
        {
            path = Path.Combine(folder, "settings.txt");
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                        values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                }
            }
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (values)
                return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            lock (values)
            {
                values[key] = value ?? string.Empty;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var lines = new List<string>();
                foreach (var pair in values)
                    lines.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
                File.WriteAllLines(path, lines);
                return true;
            }
        }
    }
}
