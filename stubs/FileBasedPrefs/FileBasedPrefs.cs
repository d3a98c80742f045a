// Stands in for the FileBasedPrefs asset: a key/value store kept in one file in
// Application.persistentDataPath. Every Set writes through to the file, and so does ManualySave.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class FileBasedPrefs
{
    private class Store
    {
        public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
    }

    private static Store store;
    private static string loadedFrom;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "saveData.txt"); }
    }

    /// <summary>
    /// The file is read again whenever the data folder changes, so a fresh folder starts empty.
    /// </summary>
    private static Store Data
    {
        get
        {
            string path = FilePath;
            if (store == null || loadedFrom != path)
            {
                store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                loadedFrom = path;
            }
            return store;
        }
    }

    public static string GetString(string key) { return GetString(key, ""); }

    public static string GetString(string key, string defaultValue)
    {
        string value;
        return Data.Strings.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static int GetInt(string key) { return GetInt(key, 0); }

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return Data.Ints.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static float GetFloat(string key, float defaultValue)
    {
        float value;
        return Data.Floats.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value; ManualySave(); }

    public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; ManualySave(); }

    public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; ManualySave(); }

    public static bool HasKey(string key)
    {
        return Data.Strings.ContainsKey(key) || Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key);
    }

    public static void ManualySave()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
    }

    /// <summary>A key holds one value of one type; setting it under another type replaces it.</summary>
    private static void Remove(string key)
    {
        Data.Strings.Remove(key);
        Data.Ints.Remove(key);
        Data.Floats.Remove(key);
    }
}
