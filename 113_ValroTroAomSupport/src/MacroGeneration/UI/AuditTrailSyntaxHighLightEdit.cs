namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Highlighting editor for the audit trail of Aom transactions, which is XML: comments are
    /// &lt;!-- --&gt; and attribute values are double-quoted. It has no keywords of its own.
    /// </summary>
    public class AuditTrailSyntaxHighLightEdit : SyntaxHighLightEdit
    {
        public AuditTrailSyntaxHighLightEdit()
        {
            // No end-of-line comments in XML: a mark that cannot occur in the text.
            this.EndOfLineCommentMark = "\u0001";
            this.ClosedCommentStartMark = "<!--";
            this.ClosedCommentEndMark = "-->";
            this.QuoteChars = "\"";
        }

        protected override void DefineWordList()
        {
            this.WordList = new string[0];
            this.SearchWordList = new KeywordSearch(this.WordList);
        }

        protected override void DefineConstantWordList()
        {
            this.ConstantWordList = new string[0];
            this.SearchConstantWordList = new KeywordSearch(this.ConstantWordList);
        }
    }
}
