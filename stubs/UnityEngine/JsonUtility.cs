// Stands in for Unity's UnityEngine.JsonUtility: serialized fields only, no dictionaries or properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Writes an object's serialized fields to JSON with Utf8JsonWriter and fills them back from a
    /// parsed JsonDocument; both directions walk SerializedFields.Get and recurse into nested
    /// values down to SerializedFields.MaxDepth. Only ToJson and FromJsonOverwrite are public here,
    /// while Unity's JsonUtility also has FromJson&lt;T&gt; and FromJson(string, Type), which this
    /// stub lacks.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var t = obj.GetType();
            if (t.IsPrimitive || obj is string || t.IsArray || obj is IList || t.IsEnum) return "{}";
            using (var ms = new MemoryStream())
            {
                var opts = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping, SkipValidation = true };
                using (var w = new Utf8JsonWriter(ms, opts)) WriteFields(w, obj, 0);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void WriteFields(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            if (depth <= SerializedFields.MaxDepth)
                foreach (var f in SerializedFields.Get(obj.GetType()))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth);
                }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                var o = v as Object;
                w.WriteNumber("instanceID", o != null ? o.GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            if (t == typeof(float)) { WriteFloat(w, (float)v); return; }
            if (t == typeof(double)) { WriteDouble(w, (double)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((int)(char)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null) foreach (var e in (IList)v) WriteValue(w, e, et, depth + 1);
                w.WriteEndArray();
                return;
            }
            if (v == null) v = SerializedFields.CreateInstance(t);
            WriteFields(w, v, depth + 1);
        }
        static void WriteFloat(Utf8JsonWriter w, float f)
        {
            if (float.IsNaN(f) || float.IsInfinity(f)) { w.WriteStringValue(f.ToString(CultureInfo.InvariantCulture)); return; }
            string s = f.ToString("R", CultureInfo.InvariantCulture);
            if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0) s += ".0";
            w.WriteRawValue(s, true);
        }
        static void WriteDouble(Utf8JsonWriter w, double f)
        {
            if (double.IsNaN(f) || double.IsInfinity(f)) { w.WriteStringValue(f.ToString(CultureInfo.InvariantCulture)); return; }
            string s = f.ToString("R", CultureInfo.InvariantCulture);
            if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0) s += ".0";
            w.WriteRawValue(s, true);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrEmpty(json)) return;
            Populate(json, objectToOverwrite, false);
        }

        /// <summary>Fills obj's serialized fields from json. With resolvePaths, a string where an Object reference is expected is a Resources path.</summary>
        internal static void Populate(string json, object obj, bool resolvePaths)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                ReadInto(doc.RootElement, obj, resolvePaths, 0);
            }
        }

        static void ReadInto(JsonElement el, object obj, bool resolve, int depth)
        {
            foreach (var f in SerializedFields.Get(obj.GetType()))
            {
                if (!TryGet(el, f, out var v)) continue;
                var val = ReadValue(v, f.FieldType, f.GetValue(obj), resolve, depth, out bool ok);
                if (ok) f.SetValue(obj, val);
            }
        }
        static bool TryGet(JsonElement el, FieldInfo f, out JsonElement v)
        {
            if (el.TryGetProperty(f.Name, out v)) return true;
            foreach (FormerlySerializedAsAttribute a in f.GetCustomAttributes(typeof(FormerlySerializedAsAttribute), false))
                if (el.TryGetProperty(a.oldName, out v)) return true;
            return false;
        }

        static object ReadValue(JsonElement v, Type t, object existing, bool resolve, int depth, out bool ok)
        {
            ok = true;
            if (v.ValueKind == JsonValueKind.Null) { ok = false; return null; }
            try
            {
                if (typeof(Object).IsAssignableFrom(t))
                {
                    if (resolve && v.ValueKind == JsonValueKind.String) return Resources.Load(v.GetString(), t);
                    ok = false; return null;
                }
                if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
                if (t == typeof(bool))
                {
                    if (v.ValueKind == JsonValueKind.True) return true;
                    if (v.ValueKind == JsonValueKind.False) return false;
                    if (v.ValueKind == JsonValueKind.Number) return v.GetDouble() != 0;
                    if (v.ValueKind == JsonValueKind.String) return bool.Parse(v.GetString());
                    ok = false; return null;
                }
                if (t.IsEnum)
                {
                    if (v.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, v.TryGetInt64(out long l) ? l : (long)v.GetDouble());
                    if (v.ValueKind == JsonValueKind.String) return Enum.Parse(t, v.GetString(), true);
                    ok = false; return null;
                }
                if (t.IsPrimitive) return ToNumber(v, t);
                if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    if (v.ValueKind != JsonValueKind.Array) { ok = false; return null; }
                    var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    var items = new List<object>();
                    foreach (var e in v.EnumerateArray())
                    {
                        var x = ReadValue(e, et, null, resolve, depth + 1, out bool eok);
                        items.Add(eok ? x : (et.IsValueType ? Activator.CreateInstance(et) : (et == typeof(string) ? "" : null)));
                    }
                    if (t.IsArray)
                    {
                        var a = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        return a;
                    }
                    var l = (IList)Activator.CreateInstance(t);
                    foreach (var x in items) l.Add(x);
                    return l;
                }
                if (v.ValueKind != JsonValueKind.Object || depth >= SerializedFields.MaxDepth) { ok = false; return null; }
                object target = existing ?? SerializedFields.CreateInstance(t);
                if (existing == null && !t.IsValueType) SerializedFields.ApplyDefaults(target, depth + 1);
                ReadInto(v, target, resolve, depth + 1);
                return target;
            }
            catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is OverflowException || e is ArgumentException)
            {
                ok = false; return null;
            }
        }

        static object ToNumber(JsonElement v, Type t)
        {
            if (t == typeof(long) && v.ValueKind == JsonValueKind.Number && v.TryGetInt64(out long l)) return l;
            if (t == typeof(ulong) && v.ValueKind == JsonValueKind.Number && v.TryGetUInt64(out ulong ul)) return ul;
            double d;
            if (v.ValueKind == JsonValueKind.String)
            {
                string s = v.GetString();
                if (s == "NaN") d = double.NaN;
                else if (s == "Infinity") d = double.PositiveInfinity;
                else if (s == "-Infinity") d = double.NegativeInfinity;
                else d = double.Parse(s, CultureInfo.InvariantCulture);
            }
            else if (v.ValueKind == JsonValueKind.True) d = 1;
            else if (v.ValueKind == JsonValueKind.False) d = 0;
            else d = v.GetDouble();
            if (t == typeof(float)) return (float)d;
            if (t == typeof(double)) return d;
            if (t == typeof(char)) return (char)(int)d;
            return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
        }
    }
}
