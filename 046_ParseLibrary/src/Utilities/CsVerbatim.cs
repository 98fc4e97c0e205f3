/*
 * Holds raw source text usable as a statement or an entity. On Generate it passes the text and its
 * ifMultilineIndentEach flag unchanged to IndentStringBuilder.AppendLine.
 */
namespace ParseLibrary.Utilities
{
    public 
    class CsVerbatim : ICsStatement, ICsEntity
    {
        string text;
        bool ifMultilineIndentEach;

        public CsVerbatim(string text, bool ifMultilineIndentEach)
        {
            this.text = text;
            this.ifMultilineIndentEach = ifMultilineIndentEach;
        }

        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(this.text, this.ifMultilineIndentEach);
        }
    }
}
