// Stands in for Unity's UnityEngine.ScriptableObject and TextAsset.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal bool m_Awoken, m_EnableSent;

        public ScriptableObject() { World.Current.scriptableObjects.Add(this); }
    }

    public class TextAsset : Object
    {
        string m_Text; byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Text = text ?? ""; m_Bytes = System.Text.Encoding.UTF8.GetBytes(m_Text); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; m_Text = System.Text.Encoding.UTF8.GetString(bytes); }
        public override string ToString() => m_Text;
    }

    internal sealed partial class World
    {
        public ScriptableObject CreateScriptableObject(Type type, bool messages)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("Instance of " + (type?.Name ?? "null") + " couldn't be created because it is not a ScriptableObject type.");
                return null;
            }
            ScriptableObject so;
            try { so = (ScriptableObject)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            SerializedFields.ApplyDefaults(so, 0);
            if (messages) AwakeScriptableObject(so);
            return so;
        }
        public void AwakeScriptableObject(ScriptableObject so)
        {
            if (!so.m_Awoken) { so.m_Awoken = true; Send(so, "Awake"); }
            if (!so.m_EnableSent && !so.m_Destroyed) { so.m_EnableSent = true; Send(so, "OnEnable"); }
        }
        public ScriptableObject CloneScriptableObject(ScriptableObject src)
        {
            var so = CreateScriptableObject(src.GetType(), false);
            SerializedFields.CopyInto(src, so, null, 0);
            so.m_Name = src.m_Name + "(Clone)";
            AwakeScriptableObject(so);
            return so;
        }
    }

    internal static class TypeFinder
    {
        static readonly System.Collections.Generic.Dictionary<string, Type> s_Cache = new System.Collections.Generic.Dictionary<string, Type>();
        /// <summary>Finds a type by full or simple name in all loaded assemblies.</summary>
        public static Type Find(string name, Type mustDeriveFrom)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string key = name + "|" + mustDeriveFrom?.FullName;
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out var t) && t != null) return t;
                t = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var x in types)
                    {
                        if (x == null || (x.FullName != name && x.Name != name)) continue;
                        if (mustDeriveFrom != null && !mustDeriveFrom.IsAssignableFrom(x)) continue;
                        if (t == null || x.FullName == name) t = x;
                    }
                    if (t != null && t.FullName == name) break;
                }
                if (t != null) s_Cache[key] = t;
                return t;
            }
        }
    }
}
