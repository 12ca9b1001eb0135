/*
 * Converts JSON text into a tree of JsonObject, object[] and plain values, and converts such a
 * tree back to text. Parse reads the text as a JToken with date parsing turned off, and FromToken
 * then walks that token recursively. Each JsonObject wraps one dictionary whose keys ignore case.
 * The indexer, the dynamic member binders and the IDictionary members all share that dictionary.
 * Serialize uses the same date setting, while SerializeForScript escapes HTML characters inside
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Landevo.Platform.Objects
{
    /// <summary>A record or any JSON object: names are case-insensitive, a missing name reads as null, and members
    /// can be read as dynamic properties (Model.Data.ObjectName) as well as by the string indexer.</summary>
    public class JsonObject : DynamicObject, IDictionary<string, object>
    {
        /// <summary>
        /// Date-like strings stay strings, so Parse gives back the text that was sent instead of a
        /// DateTime.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        private static readonly JsonSerializerSettings ScriptSettings = new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml };
        /// <summary>
        /// Keys ignore case, so "name" and "Name" are one entry. Setting either one replaces the
        /// value and keeps the first spelling of the key.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            // A null key or a missing name reads as null instead of throwing. The setter does
            // throw on a null key, as Dictionary does.
            get { object value; return key != null && _values.TryGetValue(key, out value) ? value : null; }
            set { _values[key] = value; }
        }

        public string GetString(string key)
        {
            var value = this[key];
            var lookup = value as JsonObject;
            // A nested JsonObject, such as a lookup to another record, reads as its Id. Other
            // values are converted with the invariant culture, so 1.5 gives "1.5" in any locale.
            return lookup != null ? lookup.GetString("Id") : value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        /// <summary>JSON to write inside a page's script block: the &lt;, &gt;, &amp; and quotes of its strings are
        /// escaped, so that no value can end the block.</summary>
        public static string SerializeForScript(object value)
        {
            return JsonConvert.SerializeObject(value, ScriptSettings);
        }

        /// <summary>Parses JSON text into JsonObject, object[] and plain values.</summary>
        public static object Parse(string json)
        {
            return FromToken(JsonConvert.DeserializeObject<JToken>(json, Settings));
        }

        public static object FromToken(JToken token)
        {
            if (token == null)
                return null;
            // Objects become JsonObject and arrays become object[], with each item converted in
            // turn. JSON null and undefined become null. Any other token gives the JValue's own
            // .NET value, so 42 becomes a long and true becomes a bool.
            switch (token.Type)
            {
                case JTokenType.Object:
                    var result = new JsonObject();
                    foreach (var property in (JObject)token)
                        result[property.Key] = FromToken(property.Value);
                    return result;
                case JTokenType.Array:
                    return token.Select(FromToken).ToArray();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // This always returns true, so reading a dynamic member that was never set gives null
            // instead of a RuntimeBinderException.
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            this[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames() { return _values.Keys; }

        public ICollection<string> Keys { get { return _values.Keys; } }
        public ICollection<object> Values { get { return _values.Values; } }
        public int Count { get { return _values.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add(string key, object value) { _values.Add(key, value); }
        public bool ContainsKey(string key) { return _values.ContainsKey(key); }
        public bool Remove(string key) { return _values.Remove(key); }
        public bool TryGetValue(string key, out object value) { return _values.TryGetValue(key, out value); }
        public void Add(KeyValuePair<string, object> item) { _values.Add(item.Key, item.Value); }
        public void Clear() { _values.Clear(); }
        public bool Contains(KeyValuePair<string, object> item) { return ((ICollection<KeyValuePair<string, object>>)_values).Contains(item); }
        public void CopyTo(KeyValuePair<string, object>[] array, int index) { ((ICollection<KeyValuePair<string, object>>)_values).CopyTo(array, index); }
        public bool Remove(KeyValuePair<string, object> item) { return ((ICollection<KeyValuePair<string, object>>)_values).Remove(item); }
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return _values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _values.GetEnumerator(); }
    }
}
