/*
 * Defines the exceptions thrown for JSON problems; each derives from JsonException, so one catch
 * of that type covers malformed text, bad string literals, type mismatches and missing keys.
 */
using System;

namespace ParseLibrary.Json
{
    public class JsonException : Exception
    {
        public JsonException(String message)
            :base(message)
        { }
    }

    public class InvalidJsonException : JsonException
    {
        private String json;
        private int pos;

        /// <summary>
        /// The message reports only the position; the text and position are kept in private fields.
        /// </summary>
        public InvalidJsonException(string sourceName, string json, int pos)
            : base(String.Format("Invalid Json at position[{0}]", pos))
        {
            this.json = json;
            this.pos = pos;
        }
    }

    public class InvalidJsonStringException : JsonException
    {
        private String json;
        private int pos;
        private string detail;

        /// <summary>
        /// The detail follows the position in the message, e.g. "Invalid Json string at position[5]
        /// Invalid escape sequence".
        /// </summary>
        public InvalidJsonStringException(string detail, string sourceName, string json, int pos)
            : base(String.Format("Invalid Json string at position[{0}] {1}", pos, detail))
        {
            this.json = json;
            this.pos = pos;
            this.detail = detail;
        }
    }

    public class IncorrectJsonTypeException : JsonException
    {
        public IncorrectJsonTypeException(String expectedType, String actualType)
            : base("Incorrect Json Type, expected[" + expectedType + "] actual[" + actualType + "]")
        { }
    }

    /// <summary>
    /// The message names the requested key.
    /// </summary>
    public class MissingJsonValue : JsonException
    {
        public MissingJsonValue(String key)
            : base("Json value with key [" + key + "] not found")
        { 
        }
    }

}
