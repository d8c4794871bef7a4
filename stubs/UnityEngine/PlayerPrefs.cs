// Stand-in for UnityEngine.PlayerPrefs: typed values in memory, written by Save to <data>/PlayerPrefs.txt (`type key value` lines).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string dir;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value ?? "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();

        public static void Save() {
            // With no data folder set, nothing is written and the values last only in memory,
            // while Unity's Save always writes to its own store.
            if (dir == null) return;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), Dump());
        }

        // The values as Save writes them, one `type key value` line each (the host's `prefs` command).
        public static string Dump() => string.Concat(values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
            (p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + " " +
            (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture)) + "\n"));

        internal static void Load(string dataDir) {
            values.Clear();
            dir = dataDir;
            string file = dir == null ? null : Path.Combine(dir, "PlayerPrefs.txt");
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file)) {
                string[] p = line.Split(' ', 3);
                if (p.Length < 2) continue;
                string v = p.Length > 2 ? p[2] : "";
                values[p[1]] = p[0] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
                    : p[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }
    }
}
