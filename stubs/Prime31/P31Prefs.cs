// Stand-in for the Prime31 plug-in's P31Prefs: saved key-value preferences, in memory, or kept in a text file when filePath is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Prime31
{
    public static class P31Prefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private static string path;

        // Stand-in only. When set, the values are read from this file and every change is written back at once
        // (one "key=value" line per pair, both URI-escaped); null keeps them in memory only.
        public static string filePath
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (path != null && File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0)
                        {
                            values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                        }
                    }
                }
            }
        }

        public static bool hasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int getInt(string key)
        {
            values.TryGetValue(key, out string value);
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result);
            return result;
        }

        public static void setInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static string getString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }

        public static void setString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static void removeAll()
        {
            values.Clear();
            Save();
        }

        private static void Set(string key, string value)
        {
            if (!values.TryGetValue(key, out string old) || old != value)
            {
                values[key] = value;
                Save();
            }
        }

        private static void Save()
        {
            if (path != null)
            {
                File.WriteAllLines(path, values.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value)));
            }
        }
    }
}
