/*
 * Parses a JSON array from a JsonParser's current position into a list of JsonValue, and writes it
 * back out as text.
 */
using System.Collections.Generic;
using System.Text;

namespace ParseLibrary.Json
{
    public class JsonRArray : List<JsonValue>
    {
        public JsonRArray() { }

        /// <summary>
        /// Reads values until the next non-whitespace character is ']'. A comma after a value is
        /// consumed when present, and the final Advance steps past the ']'.
        /// </summary>
        public JsonRArray(JsonParser json)
        {
            json.AdvanceOver('[');

            while (']' != json.AdvanceToNonWhitespace())
            {
                this.Add(new JsonValue(json));

                if (',' == json.AdvanceToNonWhitespace())
                {
                    json.Advance();
                }
            }

            json.Advance();
        }

        /// <summary>
        /// Elements are joined with " , " and each one is followed by a line break.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[");
            bool first = true;
            foreach (var value in this)
            {
                if (!first)
                {
                    sb.Append(" , ");
                }
                first = false;
                sb.AppendLine(value.ToString());
            }
            sb.Append("]");
            return sb.ToString();
        }
    }
}
