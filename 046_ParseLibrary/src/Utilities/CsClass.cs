/*
 * Builds a C# class declaration from header properties and an ordered list of members. Members are
 * methods, generated property text or raw verbatim text, each an ICsEntity. Generate writes the
 * summary comment and the header line, then every member inside braces through the indented
 * builder, with a blank line between members.
 */
namespace ParseLibrary.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CsClass : ICsEntity
    {
        public string Comment { get; set; }
        public List<ICsEntity> Entities { get; } = new List<ICsEntity>();

        public IEnumerable<CsMethod> Methods => this.Entities.OfType<CsMethod>();

        public void
        Add(string text, bool ifMultilineIndentEach)
        {
            this.Entities.Add(new CsVerbatim(text, ifMultilineIndentEach));
        }

        /// <summary>
        /// The body, when given, becomes one verbatim statement inside the method's block; further
        /// statements can be added to the returned method.
        /// </summary>
        public CsMethod
        AddMethod(string signature, string body = null)
        {
            var result = new CsMethod()
            {
                Signature = signature
            };

            if (body != null)
            {
                result.Statements.Add(body, false);
            }

            this.Entities.Add(result);
            return result;
        }

        /// <summary>
        /// Emits the whole property as one verbatim entity. For Public, "int", "Count" and default
        /// "0" the text is "public int Count { get; set; } = 0;". Without a default, no initializer
        /// or semicolon is added, which auto-properties don't need.
        /// </summary>
        public void
        AddAutomaticProperty(
            CsAccessModifier access,
            string type,
            string name,
            string optionalDefaultValue,
            string optionalComment)
        {
            string p = "";
            if (!string.IsNullOrEmpty(optionalComment))
            {
                p += $"{CsGenerator.FormatAsSummaryComment(optionalComment)}" + Environment.NewLine;
            }
            // The enum member name, lower-cased, serves as the C# keyword: Public becomes
            // "public".
            p += $"{access.ToString().ToLower()} {type} {name} {{ get; set; }}";
            if (!string.IsNullOrEmpty(optionalDefaultValue))
            {
                p += $" = {optionalDefaultValue};";
            }
            this.Add(p, false);
        }

        /// <summary>
        /// Writes a property whose accessors read and write a private field named after it with a
        /// trailing underscore: name "Size" gives field "Size_". The comment, property and field
        /// lines are joined with newlines and added with per-line indentation requested, since the
        /// text spans several lines.
        /// </summary>
        public void
        AddPropertyBackedByMemberVariable(
            CsAccessModifier access,
            string type,
            string name,
            string optionalDefaultValue,
            string optionalComment)
        {
            string p = "";
            if (!string.IsNullOrEmpty(optionalComment))
            {
                p += $"{CsGenerator.FormatAsSummaryComment(optionalComment)}" + Environment.NewLine;
            }
            p += $"{access.ToString().ToLower()} {type} {name} {{ get {{ return {name}_; }} set {{ {name}_ = value; }} }}";
            p += Environment.NewLine;
            if (!string.IsNullOrEmpty(optionalDefaultValue))
            {
                p += $"private {type} {name}_ = {optionalDefaultValue};";
            }
            else
            {
                p += $"private {type} {name}_;";
            }

            this.Add(p, true);
        }

        public string Name { get; set; }
        public string Base { get; set; }
        public bool Abstract { get; set; }
        public CsAccessModifier AccessModifier { get; set; } = CsAccessModifier.Public;
        public void Generate(IndentStringBuilder sb)
        {
            // The summary comment line is written for every class, whether or not Comment is set.
            sb.AppendLine($"{CsGenerator.FormatAsSummaryComment(this.Comment)}");
            string a = AccessModifier.ToString().ToLower();
            // The header is built from access, optional "abstract", name and optional base, e.g.
            // "public abstract class Node : Base".
            if (this.Abstract) { a += " abstract"; }
            a += $" class {this.Name}";

            if (!string.IsNullOrEmpty(this.Base))
            {
                a += $" : {this.Base}";
            }

            sb.AppendLine(a);
            sb.AppendLine("{");
            bool first = true;
            using (var s = sb.Indent)
            {
                foreach (ICsEntity e in this.Entities)
                {
                    // A blank line goes only between members, never before the first or after the
                    // last.
                    if (!first)
                    {
                        s.AppendLine();
                    }

                    e.Generate(s);
                    first = false;
                }
            }
            sb.AppendLine("}");

        }
    }
}
