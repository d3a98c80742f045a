// Stands in for Unity's UnityEngine.PlayerPrefs: typed key/values written through to a JSON file in persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static string FilePath => Path.Combine(World.Current.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> Data
        {
            get
            {
                var w = World.Current;
                if (w.prefs == null) w.prefs = Load(FilePath);
                return w.prefs;
            }
        }
        static Dictionary<string, object> Load(string path)
        {
            var d = new Dictionary<string, object>();
            if (!File.Exists(path)) return d;
            try
            {
                using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
                    foreach (var p in doc.RootElement.EnumerateObject())
                    {
                        string t = p.Value.GetProperty("t").GetString();
                        var v = p.Value.GetProperty("v");
                        if (t == "i") d[p.Name] = v.GetInt32();
                        else if (t == "f") d[p.Name] = (float)v.GetDouble();
                        else d[p.Name] = v.GetString();
                    }
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs file could not be read: " + e.Message); }
            return d;
        }
        static void Write()
        {
            using (var s = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(s, new JsonWriterOptions { Indented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    w.WriteStartObject();
                    foreach (var kv in Data)
                    {
                        w.WriteStartObject(kv.Key);
                        if (kv.Value is int i) { w.WriteString("t", "i"); w.WriteNumber("v", i); }
                        else if (kv.Value is float f) { w.WriteString("t", "f"); w.WriteNumber("v", f); }
                        else { w.WriteString("t", "s"); w.WriteString("v", (string)kv.Value); }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllBytes(FilePath, s.ToArray());
            }
        }
        /// <summary>
        /// Each setter rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Data[key] = value; Write(); }
        public static void SetString(string key, string value) { Data[key] = value ?? ""; Write(); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void Save() { Write(); }
    }
}
