// Stand-in for the Unity engine: PlayerPrefs, kept in a text file (one "key<TAB>type<TAB>value" line
// each) at the path of the environment variable UNITY_PREFS_FILE, else playerprefs.txt in the current
// directory. Every Set writes the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object sync = new object();
        private static Dictionary<string, KeyValuePair<char, string>> values;
        private static string path;

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's', out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value ?? "");
        }

        public static bool HasKey(string key)
        {
            lock (sync)
            {
                return Load().ContainsKey(key);
            }
        }

        /// <summary>Forgets what was read, so the file (and UNITY_PREFS_FILE) is read again on next use.</summary>
        internal static void Clear()
        {
            lock (sync)
            {
                values = null;
            }
        }

        // As in Unity, a key of another type reads as missing.
        private static bool Get(string key, char type, out string value)
        {
            lock (sync)
            {
                value = null;
                if (Load().TryGetValue(key, out KeyValuePair<char, string> entry) && entry.Key == type)
                {
                    value = entry.Value;
                    return true;
                }
                return false;
            }
        }

        private static void Set(string key, char type, string value)
        {
            lock (sync)
            {
                Load()[key] = new KeyValuePair<char, string>(type, value);
                // Each Set rewrites the whole file at once, whereas Unity keeps changes in memory
                // until PlayerPrefs.Save is called or the application quits.
                Write();
            }
        }

        private static Dictionary<string, KeyValuePair<char, string>> Load()
        {
            if (values != null)
            {
                return values;
            }
            path = Environment.GetEnvironmentVariable("UNITY_PREFS_FILE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
            }
            values = new Dictionary<string, KeyValuePair<char, string>>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3 && parts[1].Length == 1)
                    {
                        values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
                    }
                }
            }
            return values;
        }

        private static void Write()
        {
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> pair in values)
            {
                sb.Append(Escape(pair.Key)).Append('\t').Append(pair.Value.Key).Append('\t').Append(Escape(pair.Value.Value)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }
}
