namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Highlighting editor for Perl: keywords of the language, comments start with #, strings are single- or double-quoted.
    /// </summary>
    public class PerlSyntaxHighlightEdit : SyntaxHighLightEdit
    {
        public PerlSyntaxHighlightEdit()
        {
            this.EndOfLineCommentMark = "#";
            this.QuoteChars = "'\"";
            // No block comments: marks that cannot occur in this text.
            this.ClosedCommentStartMark = "\u0001";
            this.ClosedCommentEndMark = "\u0001";
        }

        protected override void DefineWordList()
        {
            this.WordList = new string[] { "my", "our", "local", "sub", "if", "elsif", "else", "unless", "while", "until", "for", "foreach", "do", "last", "next", "redo", "return", "use", "require", "package", "new", "print", "die", "eval", "and", "or", "not", "eq", "ne", "lt", "gt", "le", "ge", "cmp" };
            this.SearchWordList = new KeywordSearch(this.WordList);
        }

        protected override void DefineConstantWordList()
        {
            this.ConstantWordList = new string[] { "undef", "__PACKAGE__", "STDIN", "STDOUT", "STDERR" };
            this.SearchConstantWordList = new KeywordSearch(this.ConstantWordList);
        }
    }
}
