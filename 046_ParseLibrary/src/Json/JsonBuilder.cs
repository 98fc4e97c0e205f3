/*
 * Writes indented JSON text into a StringBuilder through a fluent builder. JsonObject and
 * JsonArray each track whether they are opened and closed: the first entry writes the opening
 * bracket, each later entry writes a comma first, and Close writes the closing bracket, or an
 * empty pair if nothing was added. BeginObject and BeginArray return a child builder that shares
 * the same StringBuilder. A child must therefore be closed, through Dispose or ToString, before
 * the parent writes its next entry, or the brackets interleave. AppendValue formats values, and
 * AppendEscaped escapes keys and string content.
 */
using System;
using System.Text;
using System.Globalization;

namespace ParseLibrary.Json
{
    /// <summary>
    /// Wraps text that AppendValue writes as is, with no quotes or escaping, such as a ready-made
    /// JSON fragment.
    /// </summary>
    public class Verbatim
    {
        public Verbatim(string value)
        {
            Value = value;
        }
        public string Value { get; set; }
    }

    public abstract class JsonBase : IDisposable
    {
        /// <summary>
        /// opened is set by the first Open. closed lets Close run only once, so calling ToString
        /// and then Dispose adds just one closing bracket.
        /// </summary>
        protected bool opened = false, closed = false;

        /// <summary>
        /// Shared by a builder and every child created from it, so all of them write into one
        /// buffer in call order.
        /// </summary>
        internal StringBuilder sb;

        protected abstract void Open();
        protected abstract void Close();
        protected abstract JsonBase GetParent();

        /// <summary>
        /// Forwards to the parent when there is one. Both concrete classes return null from
        /// GetParent, so writes go straight to sb.
        /// </summary>
        protected void Append<Type>(Type s)
        {
            var parent = GetParent();
            if (parent != null)
                parent.Append(s);
            else
                sb.Append(s);
        }

        /// <summary>
        /// Indent adds one level and the root InternalIndent adds one more, writing (i + 1) * 4
        /// spaces. Indent(0) therefore gives four spaces before an entry, and Indent(-1) gives none
        /// before a closing bracket.
        /// </summary>
        protected void Indent(int i)
        {
            InternalIndent(i + 1);
        }

        private void InternalIndent(int i)
        {
            var parent = GetParent();
            if (parent != null)
                parent.InternalIndent(i + 1);
            else
                sb.Append("".PadLeft(i * 4));
        }

        /// <summary>
        /// Order matters: Open writes the bracket or comma and the newline first, so the indent
        /// starts the new line before the entry text.
        /// </summary>
        protected void OpenAndAppend(string s)
        {
            Open();
            Indent(0);
            Append(s);
        }

        protected void AppendValue(object value)
        {
            // Numbers are written with the invariant culture, so a float always uses a decimal
            // point.
            if (value is int || value is float)
            {
                Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is bool)
            {
                Append(value.ToString().ToLower());
            }
            else if (value is Verbatim)
            {
                Append(((Verbatim)value).Value);
            }
            else if (value == null)
            {
                Append("null");
            }
            else
            {
                // Any other type, including double, long and decimal, is written as a quoted,
                // escaped string of its ToString result.
                Append("\"");
                AppendEscaped(value.ToString());
                Append("\"");
            }
        }

        /// <summary>
        /// Maps a nibble from 0 to 15 to one uppercase hex digit; e.g. 11 gives 'A' + 1 = 'B'.
        /// </summary>
        private void AppendHexChar(byte digit)
        {
            if (digit <= 9)
            {
                Append((char)('0' + digit));
            }
            else
            {
                Append((char)(('A') + digit - 10));
            }
        }

        protected void AppendEscaped(string text)
        {
            foreach (var ch in text)
            {
                switch (ch)
                {
                    case '\\':
                        Append("\\\\");
                        break;
                    case '"':
                        Append("\\\"");
                        break;
                    case '\r':
                        Append("\\r");
                        break;
                    case '\n':
                        Append("\\n");
                        break;
                    case '\t':
                        Append("\\t");
                        break;
                    case '\f':
                        Append("\\f");
                        break;
                    case '\b':
                        Append("\\b");
                        break;

                    default:
                        if (ch <= 0x1F)
                        {
                            Append("\\u00");
                            AppendHexChar((byte)((Convert.ToUInt16(ch) & 0x00F0) >> 4));
                            AppendHexChar((byte)(Convert.ToUInt16(ch) & 0x000F));
                        }
                        else
                        {
                            Append(ch);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Closes this builder before reading the buffer, so the text ends with its bracket.
        /// Because the buffer is shared, calling this on a child returns the whole document written
        /// so far.
        /// </summary>
        public override string ToString()
        {
            Close();
            return sb.ToString();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class JsonObject : JsonBase
    {
        /// <summary>
        /// The public starting point for a root object, which gets its own StringBuilder.
        /// </summary>
        public static JsonObject New() { return new JsonObject(); }

        protected JsonObject()
        {
            sb = new StringBuilder();
        }

        /// <summary>
        /// Child constructors share the parent's buffer and start unopened, so their first entry
        /// writes their own opening bracket.
        /// </summary>
        internal JsonObject(JsonObject x)
        {
            sb = x.sb;
        }

        internal JsonObject(JsonArray x)
        {
            sb = x.sb;
        }

        protected override void Open()
        {
            if (opened)
            {
                Append(',' + Environment.NewLine);
            }
            else
            {
                Append('{' + Environment.NewLine);
                opened = true;
            }
        }

        /// <summary>
        /// An object with no entries becomes "{}". Otherwise the closing brace goes on a new line
        /// with no indent.
        /// </summary>
        protected override void Close()
        {
            if (!closed)
            {
                if (!opened)
                {
                    Append("{}");
                }
                else
                {
                    Append(Environment.NewLine);
                    Indent(-1);
                    Append("}");
                }
                closed = true;
            }
        }

        /// <summary>
        /// Writes the escaped key and a colon, then hands off to the array, which writes its '[' on
        /// its first Add, or "[]" if it is closed empty.
        /// </summary>
        public JsonArray BeginArray(string name)
        {
            OpenAndAppend("\"");
            AppendEscaped(name);
            Append("\": ");
            return new JsonArray(this);
        }

        public JsonObject BeginObject(string name)
        {
            OpenAndAppend("\"");
            AppendEscaped(name);
            Append("\": ");
            return new JsonObject(this);
        }

        /// <summary>
        /// Returns this so calls chain: New().Add("a", 1).Add("b", true) writes {"a": 1, "b": true}
        /// with each entry on its own line.
        /// </summary>
        public JsonObject Add(string name, object value)
        {
            OpenAndAppend("\"");
            AppendEscaped(name);
            Append("\": ");
            AppendValue(value);
            return this;
        }

        protected override JsonBase GetParent() { return null; }
    }

    public class JsonArray : JsonBase
    {
        public static JsonArray New() { return new JsonArray(); }

        internal JsonArray()
        {
            sb = new StringBuilder();
        }

        internal JsonArray(JsonObject x)
        {
            sb = x.sb;
        }

        internal JsonArray(JsonArray x)
        {
            sb = x.sb;
        }

        protected override void Open()
        {
            if (opened)
            {
                Append(',' + Environment.NewLine);
            }
            else
            {
                Append('[' + Environment.NewLine);
                opened = true;
            }
        }

        protected override void Close()
        {
            if (!closed)
            {
                if (!opened)
                {
                    Append("[]");
                }
                else
                {
                    Append(Environment.NewLine);
                    Indent(-1);
                    Append("]");
                }
                closed = true;
            }
        }

        /// <summary>
        /// Passes an empty prefix, so Open supplies the bracket or comma and Indent the spaces
        /// before the value.
        /// </summary>
        public JsonArray Add(object value)
        {
            OpenAndAppend("");
            AppendValue(value);
            return this;
        }

        public JsonArray BeginArray()
        {
            OpenAndAppend("");
            return new JsonArray(this);
        }

        public JsonObject BeginObject()
        {
            OpenAndAppend("");
            return new JsonObject(this);
        }

        protected override JsonBase GetParent() { return null; }
    }
}
