/*
 * Writes an object tree as indented plain text, without a schema or any validation. Each object
 * prints its EditorTypeName on one line and then serializes itself through a new serializer. That
 * serializer's builder is one indent level deeper but appends to the same StringBuilder, so all
 * output gathers in the root's text. Fields print as "name value" lines, and null references and
 * empty nullables print nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace ParseLibrary.Utilities
{
    public class HierarchySerializerWithoutSchema : IHierarchySerializer
    {
        public static string Serialize(ISerializableHierarchy hierarcy)
        {
            // A null root gives an empty string rather than an exception.
            if (hierarcy == null) { return string.Empty; }
            var s = new HierarchySerializerWithoutSchema();
            s.Write("", hierarcy);
            return s.sb.ToString();
        }
        public static string Serialize(string name, ISerializableHierarchy hierarcy)
        {
            if (hierarcy == null) { return string.Empty; }
            var s = new HierarchySerializerWithoutSchema();
            s.Write(name, hierarcy);
            return s.sb.ToString();
        }
        public static string Serialize(string name, IEnumerable<ISerializableHierarchy> hierarcy)
        {
            if (hierarcy == null) { return string.Empty; }
            var s = new HierarchySerializerWithoutSchema();
            s.Write(name, hierarcy);
            return s.sb.ToString();
        }

        private IndentStringBuilder sb = new IndentStringBuilder(0, 4);
        private HierarchySerializerWithoutSchema() {}
        private HierarchySerializerWithoutSchema(IndentStringBuilder stringBuilder) { sb = stringBuilder; }

        /// <summary>
        /// A fence made of "raw_" and 32 lowercase hex digits from a new Guid, fixed for the life
        /// of the process, used to wrap strings that contain double quotes.
        /// </summary>
        static readonly string raw = "raw_" + Guid.NewGuid().ToString().ToLower().Replace("-", "");
        
        public void Write(string name, string value)
        {
            if (value != null)
            {
                // A string with a quote prints as name, fence, the quoted value, then the fence
                // again. Other strings print in plain double quotes.
                if (value.Contains('\"'))
                {
                    sb.AppendLine(name + " " + raw + "\"" + value + "\"" + raw);
                }
                else
                {
                    sb.AppendLine(name + " \"" + value + "\"");
                }
            }
        }
        public void Write(string name, int value) { sb.AppendLine(string.Format("{0} {1}", name, value)); }
        /// <summary>
        /// Uses DateTimeUtilities.DateTimeFormat, so this text matches that shared format.
        /// </summary>
        public void Write(string name, DateTime value) { sb.AppendLine(name + " " + value.ToString(DateTimeUtilities.DateTimeFormat)); }
        public void Write(string name, Date value) {
            if (value != null)
            {
                sb.AppendLine(string.Format("{0} {1}", name, value));
            }
        }
        public void Write(string name, BigInteger value) { sb.AppendLine(string.Format("{0} {1}", name, value)); }
        public void Write(string name, Enum value) {
            if (value != null)
            {
                sb.AppendLine(name + " " + Translation.ToEditorSymbol(value.ToString()));
            }
        }

        public void Write(string name, IEnumerable<ISerializableHierarchy> list)
        {
            foreach (var child in list)
            {
                this.Write(name, child);
            }
        }
        /// <summary>
        /// Only the type name is printed on an object's line; the name argument does not appear in
        /// the output.
        /// </summary>
        public void Write(string name, ISerializableHierarchy obj)
        {
            if (obj != null)
            {
                sb.AppendLine(obj.EditorTypeName);
                obj.Serialize(new HierarchySerializerWithoutSchema(sb.Indent));
            }
        }
        /// <summary>
        /// The nullable overloads write only when a value is present, by passing it to the non-null
        /// overload.
        /// </summary>
        public void Write(string name, BigInteger? value) 
        {
            if (value.HasValue)
                Write(name, value.Value);
        }
        public void Write(string name, Time value) { sb.AppendLine(string.Format("{0} {1}", name, value)); }
        public void Write(string name, DateTime? value) 
        {
            if (value.HasValue)
                Write(name, value.Value);
        }
        public void Write(string name, int? value)
        {
            if (value.HasValue)
                Write(name, value.Value);
        }
        /// <summary>
        /// A null Symbol formats as empty, so the line is the name followed by one space.
        /// </summary>
        public void Write(string name, Symbol value) { sb.AppendLine(string.Format("{0} {1}", name, value)); }
        public void Write(string name, bool? value)
        {
            if (value.HasValue)
                Write(name, value.Value);
        }

        /// <summary>
        /// Lowercased so that True prints as true.
        /// </summary>
        public void Write(string name, bool value) { sb.AppendLine(name + " " + value.ToString().ToLower()); }
    }
}
