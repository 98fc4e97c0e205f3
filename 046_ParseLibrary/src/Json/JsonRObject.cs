/*
 * Holds a parsed JSON object as a read-only map from string keys to JsonValue. The parsing
 * constructor reads key/value pairs from a JsonParser, moving its pos forward, and the interface
 * members forward to the inner dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ParseLibrary.Utilities;

namespace ParseLibrary.Json
{
    public class JsonRObject : IReadOnlyDictionary<string, JsonValue>
    {
        Dictionary<string, JsonValue> data = new Dictionary<string, JsonValue>();

        public JsonRObject() { }

        /// <summary>
        /// For each pair: move to the opening quote, read the key with ParseJsonString, set pos one
        /// past the index it returns, step over ':' and parse the value. A comma after the pair is
        /// consumed if present.
        /// </summary>
        public JsonRObject(JsonParser json)
        {
            json.AdvanceOver('{');

            while ('}' != json.AdvanceToNonWhitespace())
            {
                json.AdvanceTo('"');
                var result = json.ParseJsonString(json.json, json.pos);
                var key = result.Item1;
                json.pos = result.Item2 + 1;

                json.AdvanceOver(':');

                // Dictionary.Add throws ArgumentException on a repeated key, so an object with a
                // duplicate key fails to parse.
                data.Add(key, new JsonValue(json));

                if (',' == json.AdvanceToNonWhitespace())
                {
                    json.Advance();
                }
            }

            json.Advance();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("{");
            bool first = true;
            foreach (var pair in this)
            {
                if (!first)
                {
                    sb.Append(" , ");
                }
                first = false;
                sb.AppendLine("\"" + pair.Key + "\": " + pair.Value.ToString());
            }
            sb.Append("}");
            return sb.ToString();
        }

        public bool ContainsKey(string key)
        {
            return data.ContainsKey(key);
        }

        public IEnumerable<string> Keys => data.Keys;

        public bool TryGetValue(string key, out JsonValue value)
        {
            return data.TryGetValue(key, out value);
        }

        /// <summary>
        /// Unlike TryGetValue, a missing key throws MissingJsonValue carrying the key.
        /// </summary>
        public JsonValue GetValue(string key)
        {
            JsonValue value;
            if (!TryGetValue(key, out value))
                throw new MissingJsonValue(key);
            return value;
        }

        public IEnumerable<JsonValue> Values => data.Values;

        public JsonValue this[string key]
        {
            get { return data.GetValue(key); }
        }

        public int Count => data.Count;

        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator()
        {
            return data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return data.GetEnumerator();
        }
    }
}
