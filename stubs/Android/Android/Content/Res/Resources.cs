// Stand-in for the Android host (Xamarin.Android): android.content.res.Resources. Ids come from the app's
// Resource class (by reflection), values from Resources/values/*.xml, layouts and menus from their folders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            { "String", "string" }, { "Id", "id" }, { "Layout", "layout" }, { "Menu", "menu" }, { "Color", "color" },
            { "Dimension", "dimen" }, { "Boolean", "bool" }, { "Drawable", "drawable" }, { "Integer", "integer" },
            { "Style", "style" }, { "Attribute", "attr" }
        };

        private readonly string folder;
        private readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        private readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private int nextId = 0x7f7f0000;

        internal Resources(Type resourceType, string folder)
        {
            this.folder = folder;
            foreach (string kind in Kinds.Values)
            {
                names[kind] = new Dictionary<int, string>();
            }
            foreach (Type nested in resourceType?.GetNestedTypes() ?? new Type[0])
            {
                if (!Kinds.TryGetValue(nested.Name, out string kind))
                {
                    continue;
                }
                foreach (FieldInfo field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int))
                    {
                        int value = (int)field.GetValue(null);
                        names[kind].TryAdd(value, field.Name);
                        ids.TryAdd(kind + "/" + field.Name, value);
                    }
                }
            }
            string valuesFolder = Path.Combine(folder ?? "", "values");
            if (folder == null || !Directory.Exists(valuesFolder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(valuesFolder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                foreach (XElement element in XDocument.Load(file).Root.Elements())
                {
                    string kind = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                    values[kind + "/" + (string)element.Attribute("name")] = element.Value;
                }
            }
        }

        internal Configuration Configuration { get; private set; } = new Configuration();

        public DisplayMetrics DisplayMetrics
        {
            get
            {
                var metrics = new DisplayMetrics();
                Device.WindowManager.DefaultDisplay.GetMetrics(metrics);
                return metrics;
            }
        }

        // The app's values exist in one language (Resources/values), so the locale changes no text.
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            // The metrics argument is ignored, and DisplayMetrics keeps reading the default
            // display. Android applies the given metrics as well as the configuration.
            Configuration = config;
        }

        public string GetString(int id)
        {
            string value = Value("string", id);
            if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                return value.Substring(1, value.Length - 2);
            }
            return value.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
        }

        public bool GetBoolean(int id)
        {
            return Value("bool", id) == "true";
        }

        /// <summary>
        /// Only the number before the unit is kept and rounded, so "16dp" gives 16 and "1.5sp"
        /// gives 2 at any density. Android's GetDimensionPixelSize converts dp and sp to pixels by
        /// the display's density.
        /// </summary>
        public int GetDimensionPixelSize(int id)
        {
            return ParseDimension(Value("dimen", id));
        }

        internal int GetColor(int id)
        {
            string value = Value("color", id).TrimStart('#');
            if (value.Length <= 4)
            {
                value = string.Concat(value.Select(c => new string(c, 2)));
            }
            if (value.Length == 6)
            {
                value = "ff" + value;
            }
            return unchecked((int)uint.Parse(value, NumberStyles.HexNumber));
        }

        internal static int ParseDimension(string value)
        {
            string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            return (int)Math.Round(double.Parse(number, CultureInfo.InvariantCulture));
        }

        internal string IdName(int id)
        {
            return names["id"].TryGetValue(id, out string name) ? name : null;
        }

        internal int IdOfName(string name)
        {
            if (!ids.TryGetValue("id/" + name, out int id))
            {
                id = nextId++;
                ids["id/" + name] = id;
                names["id"][id] = name;
            }
            return id;
        }

        internal int Identifier(string kind, string name)
        {
            return ids.TryGetValue(kind + "/" + name, out int id) ? id : 0;
        }

        internal string ResolveText(string text)
        {
            if (text != null && text.StartsWith("@string/", StringComparison.Ordinal))
            {
                return GetString(Identifier("string", text.Substring(8)));
            }
            return text;
        }

        internal string ResourceFile(string kind, int id)
        {
            string name = Name(kind, id);
            string dir = Path.Combine(folder ?? "", kind);
            string path = Path.Combine(dir, name + ".xml");
            if (!File.Exists(path) && Directory.Exists(dir))
            {
                path = Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) ?? path;
            }
            if (!File.Exists(path))
            {
                throw new NotFoundException(kind + "/" + name);
            }
            return path;
        }

        private string Name(string kind, int id)
        {
            if (!names[kind].TryGetValue(id, out string name))
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            }
            return name;
        }

        private string Value(string kind, int id)
        {
            string key = kind + "/" + Name(kind, id);
            for (int depth = 0; depth < 10; depth++)
            {
                if (!values.TryGetValue(key, out string value))
                {
                    throw new NotFoundException(key);
                }
                value = value.Trim();
                if (!value.StartsWith("@", StringComparison.Ordinal) || !value.Contains('/'))
                {
                    return value;
                }
                key = value.Substring(1);
            }
            throw new NotFoundException(key);
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
