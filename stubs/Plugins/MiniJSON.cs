// Stand-in for the MiniJSON helper the client names SanGuo.MiniJSON and its extension methods
// SanGuo.MiniJsonExtensions: JSON text to Hashtable / ArrayList / double / string / bool / null
// and back. The parsing and writing are done by System.Text.Json; text that is not valid JSON
// decodes to null, as MiniJSON gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SanGuo
{
    public static class MiniJSON
    {
        /// <summary>An object as Hashtable, an array as ArrayList, a number as double; null when the text is not JSON.</summary>
        public static object jsonDecode(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                    return FromElement(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>JSON text of a value made of dictionaries, lists, strings, numbers, booleans and null.</summary>
        public static string jsonEncode(object json)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    Write(w, json);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static object FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Hashtable table = new Hashtable();
                    foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = FromElement(p.Value);
                    return table;
                case JsonValueKind.Array:
                    ArrayList list = new ArrayList();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(FromElement(item));
                    return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        static void Write(Utf8JsonWriter w, object value)
        {
            if (value == null) { w.WriteNullValue(); return; }
            if (value is string) { w.WriteStringValue((string)value); return; }
            if (value is bool) { w.WriteBooleanValue((bool)value); return; }
            if (value is char) { w.WriteStringValue(value.ToString()); return; }
            if (value is IDictionary)
            {
                // A Hashtable has no order of its own (string hashes differ from run to run), so its
                // keys are written sorted, which keeps the text the same on every run.
                IDictionary dict = (IDictionary)value;
                List<object> keys = new List<object>();
                foreach (object key in dict.Keys) keys.Add(key);
                if (value is Hashtable) keys.Sort((a, b) => string.CompareOrdinal(a.ToString(), b.ToString()));
                w.WriteStartObject();
                foreach (object key in keys)
                {
                    w.WritePropertyName(key.ToString());
                    Write(w, dict[key]);
                }
                w.WriteEndObject();
                return;
            }
            if (value is IEnumerable)
            {
                w.WriteStartArray();
                foreach (object item in (IEnumerable)value) Write(w, item);
                w.WriteEndArray();
                return;
            }
            if (value is IConvertible && !(value is Enum) && !(value is DateTime))
            {
                w.WriteNumberValue(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
                return;
            }
            w.WriteStringValue(value.ToString());
        }
    }

    public static class MiniJsonExtensions
    {
        public static string toJson(this IDictionary obj) { return MiniJSON.jsonEncode(obj); }

        /// <summary>The JSON array in the text, or null when the text holds no array.</summary>
        public static ArrayList arrayListFromJson(this string json) { return MiniJSON.jsonDecode(json) as ArrayList; }

        /// <summary>The JSON object in the text, or null when the text holds no object.</summary>
        public static Hashtable hashtableFromJson(this string json) { return MiniJSON.jsonDecode(json) as Hashtable; }
    }
}
