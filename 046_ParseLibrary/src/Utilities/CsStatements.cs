/*
 * Holds an ordered list of statements and writes them as a block. It writes an opening brace, then
 * each statement through the indented builder, then the closing brace. An empty list still yields
 * a "{" and "}" pair.
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;

    public class CsStatements : ICsEntity
    {
        public List<ICsStatement> Statements { get; } = new List<ICsStatement>();

        public void
        Add(ICsStatement statement)
        {
            this.Statements.Add(statement);
        }

        public void
        Add(string statement, bool ifMultilineIndentEach)
        {
            this.Statements.Add(new CsVerbatim(statement, ifMultilineIndentEach));
        }

        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine("{");
            using (var isb = sb.Indent)
            {
                foreach (var s in this.Statements)
                {
                    s.Generate(isb);
                }
            }

            sb.AppendLine("}");
        }
    }
}
