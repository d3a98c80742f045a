// Stands in for Unity's UnityEngine.Resources: JSON data assets under a Resources folder, and prefabs the host registered.
//
// Resources.Load("Data/X") returns, in this order: a prefab registered under that path (Host.RegisterPrefab), a cached asset,
// the result of an extra loader in Resources.Loaders (other parts of the stand-in add theirs, e.g. textures), or
// "<root>/Data/X.json": its "m_Script" names a ScriptableObject class, which is created, named "X" and filled as by
// JsonUtility.FromJsonOverwrite; a string where an Object reference is expected is another Resources path, loaded in turn.
// A .json without m_Script, or a .txt/.bytes file, loads as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class Resources
    {
        /// <summary>Extra loaders: (normalized path, requested type) → asset or null. Kept across resets.</summary>
        internal static readonly List<Func<string, Type, Object>> Loaders = new List<Func<string, Type, Object>>();

        static string Normalize(string path) => (path ?? "").Replace('\\', '/').Trim().Trim('/');

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            var w = World.Current;
            string key = Normalize(path);
            if (key.Length == 0) return null;
            if (w.prefabs.TryGetValue(key, out var prefab) && prefab != null)
                return Fit(prefab, type);
            if (w.assetCache.TryGetValue(key, out var cached) && cached != null)
            {
                var fit = Fit(cached, type);
                if (fit != null) return fit;
            }
            foreach (var l in Loaders.ToArray())
            {
                var o = l(key, type);
                if (o != null) { if (!w.assetCache.ContainsKey(key)) w.assetCache[key] = o; return Fit(o, type); }
            }
            string file = Path.Combine(World.s_ResourcesRoot, key + ".json");
            if (File.Exists(file))
            {
                string json = File.ReadAllText(file);
                if (type == typeof(TextAsset)) return Cache(key, new TextAsset(json) { name = Path.GetFileName(key) }, type);
                string script = null;
                try
                {
                    using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                        if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("m_Script", out var s) && s.ValueKind == JsonValueKind.String)
                            script = s.GetString();
                }
                catch (JsonException e) { Debug.LogError("Resources.Load: " + key + ".json is not valid JSON: " + e.Message); return null; }
                if (script == null) return Cache(key, new TextAsset(json) { name = Path.GetFileName(key) }, type);
                // Already loaded (a load asking for another type must not make a second copy of the asset).
                if (w.assetCache.TryGetValue(key, out var loaded) && loaded != null) return Fit(loaded, type);
                var st = TypeFinder.Find(script, typeof(ScriptableObject));
                if (st == null) { Debug.LogError("Resources.Load: the script '" + script + "' of " + key + ".json was not found."); return null; }
                var so = w.CreateScriptableObject(st, false);
                so.name = Path.GetFileName(key);
                w.assetCache[key] = so;
                try { JsonUtility.Populate(json, so, true); }
                catch (ArgumentException e) { Debug.LogError("Resources.Load: " + key + ".json: " + e.Message); }
                w.AwakeScriptableObject(so);
                return Fit(so, type);
            }
            foreach (var ext in new[] { ".txt", ".bytes", ".csv", ".xml" })
            {
                string f = Path.Combine(World.s_ResourcesRoot, key + ext);
                if (File.Exists(f)) return Cache(key, new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(key) }, type);
            }
            return null;
        }
        static Object Cache(string key, Object o, Type type)
        {
            var cache = World.Current.assetCache;
            if (!cache.TryGetValue(key, out var had) || had == null) cache[key] = o;
            return Fit(o, type);
        }
        static Object Fit(Object o, Type type)
        {
            if (type.IsInstanceOfType(o)) return o;
            if (o is GameObject go && (typeof(Component).IsAssignableFrom(type) || type.IsInterface)) return go.GetComponent(type);
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.SetDone(); return op; }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var o in World.Current.FindObjects(typeof(T), true, true)) l.Add((T)o);
            return l.ToArray();
        }
    }
}
