/*
 * Sets up the SyntaxHighLightEdit base for PowerShell with # line comments, <# #> block comments
 * and both quote characters. The overrides fill the keyword and constant-word lists and wrap each
 * in a KeywordSearch.
 */
namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Highlighting editor for PowerShell: keywords of the language, comments start with #, strings are single- or double-quoted.
    /// </summary>
    public class PowerShellSyntaxHighlightEdit : SyntaxHighLightEdit
    {
        public PowerShellSyntaxHighlightEdit()
        {
            this.EndOfLineCommentMark = "#";
            // Both characters are listed, so either a single or a double quote starts a string.
            this.QuoteChars = "'\"";
            this.ClosedCommentStartMark = "<#";
            this.ClosedCommentEndMark = "#>";
        }

        protected override void DefineWordList()
        {
            // The cmdlet name New-Object, hyphen included, is highlighted as if it were a keyword.
            this.WordList = new string[] { "begin", "break", "catch", "continue", "data", "do", "dynamicparam", "else", "elseif", "end", "exit", "filter", "finally", "for", "foreach", "from", "function", "if", "in", "param", "process", "return", "switch", "throw", "trap", "try", "until", "while", "New-Object" };
            this.SearchWordList = new KeywordSearch(this.WordList);
        }

        protected override void DefineConstantWordList()
        {
            // The constant list mixes automatic variables and operators, each with its $ or -
            // prefix as written in scripts.
            this.ConstantWordList = new string[] { "$true", "$false", "$null", "$_", "-eq", "-ne", "-lt", "-gt", "-le", "-ge", "-and", "-or", "-not", "-like", "-match" };
            this.SearchConstantWordList = new KeywordSearch(this.ConstantWordList);
        }
    }
}
