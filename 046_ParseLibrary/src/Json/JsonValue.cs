/*
 * Represents one parsed JSON value as a type tag plus one field per kind; only the field matching
 * Type holds a value. The internal constructor reads the value at the JsonParser's position and
 * picks the kind from its first non-whitespace character. It hands objects and arrays to
 * JsonRObject and JsonRArray, which call back here for nested values. The typed accessors and
 * indexers check the tag and throw IncorrectJsonTypeException on a mismatch.
 */
using System;

namespace ParseLibrary.Json
{
    public class JsonValue
    {
        public enum ValueType
        {
            Null,
            Array,
            Object,
            String,
            Bool,
            Number,
        };

        private ValueType type;

        private string stringValue;
        private bool boolValue;
        /// <summary>
        /// Only int numbers are held. In the constructor, int.Parse rejects fractions and exponents
        /// with FormatException and out-of-range values with OverflowException.
        /// </summary>
        private int numberValue;

        private JsonRObject objectValue;
        private JsonRArray arrayValue;

        public ValueType Type { get { return this.type; } }

        /// <summary>
        /// E.g. reading Int on a String value throws with "Number" as the expected type and
        /// "String" as the actual one.
        /// </summary>
        public string String { get { if (this.type != ValueType.String) throw new IncorrectJsonTypeException("String", this.type.ToString()); return this.stringValue; } }
        public bool Bool { get { if (this.type != ValueType.Bool) throw new IncorrectJsonTypeException("Bool", this.type.ToString()); return this.boolValue; } }
        public int Int { get { if (this.type != ValueType.Number) throw new IncorrectJsonTypeException("Number", this.type.ToString()); return this.numberValue; } }

        public JsonRArray Array { get { if (this.type != ValueType.Array) throw new IncorrectJsonTypeException("Array", this.type.ToString()); return this.arrayValue; } }
        public JsonRObject Object { get { if (this.type != ValueType.Object) throw new IncorrectJsonTypeException("Object", this.type.ToString()); return this.objectValue; } }

        /// <summary>
        /// Key lookup goes through the Object accessor and then the JsonRObject indexer.
        /// </summary>
        public JsonValue this[string key]
        {
            get
            {
                if (this.type != ValueType.Object) throw new IncorrectJsonTypeException("String", this.type.ToString());
                return this.Object[key];
            }
        }

        /// <summary>
        /// List indexing throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
        /// </summary>
        public JsonValue this[int index]
        {
            get
            {
                if (this.type != ValueType.Array) throw new IncorrectJsonTypeException("Array", this.type.ToString());
                return this.Array[index];
            }
        }

        /// <summary>
        /// Bool renders as JSON's lowercase literals "true" or "false".
        /// </summary>
        public override string ToString()
        {
            switch (this.type)
            {
                case ValueType.Null:
                    return "null";
                case ValueType.Array:
                    return arrayValue.ToString();
                case ValueType.Object:
                    return objectValue.ToString();
                case ValueType.String:
                    // String content goes through JsonEscaper and is placed between quotes.
                    return "\"" + JsonEscaper.Escape(this.stringValue) + "\"";
                case ValueType.Bool:
                    return boolValue ? "true" : "false";
                case ValueType.Number:
                    return numberValue.ToString();
                default:
                    throw new System.ApplicationException("Unexpected json value type");
            }
        }
 
        internal JsonValue(JsonParser json)
        {
            // The literal and number checks below read from json.pos, so they rely on the parser
            // resting on this first character.
            char firstChar = json.AdvanceToNonWhitespace();

            switch (firstChar)
            {
                case '"':
                    this.type = ValueType.String;
                    var result = json.ParseJsonString(json.json, json.pos);
                    this.stringValue = result.Item1;
                    json.pos = result.Item2 + 1;
                    return;

                case '{':
                    this.type = ValueType.Object;
                    this.objectValue = new JsonRObject(json);
                    return;

                // A closing bracket where a value would start yields an empty object or array, and
                // only that one character is consumed.
                case '}':
                    this.type = ValueType.Object;
                    this.objectValue = new JsonRObject();
                    json.pos++;
                    return;

                case '[':
                    this.type = ValueType.Array;
                    this.arrayValue = new JsonRArray(json);
                    return;

                case ']':
                    this.type = ValueType.Array;
                    this.arrayValue = new JsonRArray();
                    json.pos++;
                    return;

                // Literals match case-insensitively, so TRUE and True are accepted. Substring
                // throws ArgumentOutOfRangeException when fewer than four characters remain.
                case 't':
                case 'T':
                    this.type = ValueType.Bool;
                    this.boolValue = true;
                    if (!json.json.Substring(json.pos, 4).Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        json.ThrowInvalid();
                    json.pos += 4;
                    return;

                case 'f':
                case 'F':
                    this.type = ValueType.Bool;
                    this.boolValue = false;
                    if (!json.json.Substring(json.pos, 5).Equals("false", StringComparison.InvariantCultureIgnoreCase))
                        json.ThrowInvalid();
                    json.pos += 5;
                    return;

                case 'n':
                case 'N':
                    this.type = ValueType.Null;
                    this.boolValue = false;
                    if (!json.json.Substring(json.pos, 4).Equals("null", StringComparison.InvariantCultureIgnoreCase))
                        json.ThrowInvalid();
                    json.pos += 4;
                    return;

                case '-':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    this.type = ValueType.Number;
                    // The number ends at the first whitespace, bracket or comma. E.g. at "-17]",
                    // end points at ']', "-17" is parsed, and pos is left on ']' for the enclosing
                    // array. If no such character follows, Find gives -1 and the text is rejected.
                    int end = json.Find(c => Char.IsWhiteSpace(c) || c == '{' || c == '}' || c == '[' || c == ']' || c == ',');
                    if (end == -1) json.ThrowInvalid();
                    this.numberValue = int.Parse(json.json.Substring(json.pos, end - json.pos));
                    json.pos = end;
                    return;

                default:
                    json.ThrowInvalid();
                    return;
            }
        }
    }
}
