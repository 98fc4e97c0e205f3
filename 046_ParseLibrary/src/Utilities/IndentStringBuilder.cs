/*
 * Appends indented lines to a StringBuilder. Each builder has its own indent level and width, but
 * Indent returns a new builder over the same StringBuilder, so nested writers add to one text in
 * call order. Dispose does nothing, so wrapping a builder in using only limits the variable's
 * scope.
 */
using System;
using System.Linq;
using System.Text;

namespace ParseLibrary.Utilities
{
    /// <summary>
    /// String builder. Supports nested indentation.
    /// </summary>
    public class IndentStringBuilder : IDisposable
    {
        private int indentWidth;
        StringBuilder sb;

        public IndentStringBuilder(int indentLevel = 0, int indentWidth = 4, StringBuilder sb = null)
        {
            this.indentWidth = indentWidth;
            this.IndentLevel = indentLevel;
            if (sb != null)
            {
                this.sb = sb;
            }
            else
            {
                this.sb = new StringBuilder();
            }
        }

        public int IndentLevel { get; set; }

        /// <summary>
        /// Creates a new indentation that will be applied to all following AppendLines.
        /// </summary>
        public IndentStringBuilder Indent
        {
            get
            {
                // The deeper builder keeps the width and shares the text; at width 4, level 2
                // indents by 8 spaces.
                return new IndentStringBuilder(IndentLevel + 1, indentWidth, sb);
            }
        }
        public void Append(string s)
        {
            sb.Append(s);
        }
        public void AppendLine()
        {
            AppendLine(string.Empty);
        }

        /// <summary>
        /// With splitting on, CRLF, CR and LF all break lines and every piece gets the indent:
        /// "a\nb" at level 1 and width 4 becomes "    a" and "    b". An empty line still emits the
        /// indent spaces.
        /// </summary>
        public void AppendLine(string line, bool ifMultilineIndentEach = true)
        {
            string spaces = new String(' ', IndentLevel * indentWidth);
            if (ifMultilineIndentEach)
            {
                string[] lines = line.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                foreach (var l in lines)
                {
                    sb.AppendLine(spaces + l);
                }
            }
            else
            {
                sb.AppendLine(spaces + line);
            }
        }

        /// <summary>
        /// Writes a header line and returns a builder one level deeper for the lines that belong
        /// under it.
        /// </summary>
        public IndentStringBuilder AppendAndIndent(string line, bool ifMultilineIndentEach = true)
        {
            AppendLine(line, ifMultilineIndentEach);
            return Indent;
        }

        public void Append(IndentStringBuilder sb2)
        {
            // Adds the other builder's full text and a newline without applying this builder's
            // indent.
            sb.AppendLine(sb2.ToString());
        }
        public override string ToString()
        {
            return sb.ToString();
        }
        void IDisposable.Dispose()
        {
        }
    }
}
