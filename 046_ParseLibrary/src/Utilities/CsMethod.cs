/*
 * Writes a C# method: an optional summary comment, the signature line as given, then the
 * statements as a braced, indented block.
 */
namespace ParseLibrary.Utilities
{
    public class CsMethod : ICsEntity
    {
        public string Signature { get; set; }
        public string Comment { get; set; }
        public CsStatements Statements { get; } = new CsStatements();

        /// <summary>
        /// Wraps the text in CsVerbatim, the same as Statements.Add(text, flag) would.
        /// </summary>
        public void
        Add(string text, bool ifMultilineIndentEach)
        {
            this.Statements.Add(new CsVerbatim(text, ifMultilineIndentEach));
        }

        public void
        Add(ICsStatement statement)
        {
            this.Statements.Add(statement);
        }

        public void Generate(IndentStringBuilder sb)
        {
            if (!string.IsNullOrEmpty(this.Comment))
            {
                sb.AppendLine(CsGenerator.FormatAsSummaryComment(this.Comment));
            }
            
            // The signature is written verbatim, so it must carry the modifiers, return type and
            // parameters.
            sb.AppendLine(this.Signature);
            this.Statements.Generate(sb);
        }
    }
}
