namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Highlighting editor for VBScript: keywords of the language, comments start with an apostrophe, strings are double-quoted.
    /// </summary>
    public class VBScriptSyntaxHighlightEdit : SyntaxHighLightEdit
    {
        public VBScriptSyntaxHighlightEdit()
        {
            this.EndOfLineCommentMark = "'";
            this.QuoteChars = "\"";
            // No block comments: marks that cannot occur in this text.
            this.ClosedCommentStartMark = "\u0001";
            this.ClosedCommentEndMark = "\u0001";
        }

        protected override void DefineWordList()
        {
            this.WordList = new string[] { "Call", "Case", "Class", "Const", "Dim", "Do", "Each", "Else", "ElseIf", "End", "Erase", "Error", "Exit", "Explicit", "False", "For", "Function", "Get", "Goto", "If", "In", "Is", "Let", "Loop", "Mod", "New", "Next", "Not", "Nothing", "Null", "On", "Option", "Or", "Private", "Property", "Public", "ReDim", "Rem", "Resume", "Select", "Set", "Step", "Sub", "Then", "To", "True", "Until", "Wend", "While", "With", "And", "Xor" };
            this.SearchWordList = new KeywordSearch(this.WordList);
        }

        protected override void DefineConstantWordList()
        {
            this.ConstantWordList = new string[] { "vbCrLf", "vbTab", "vbNullString", "vbTrue", "vbFalse", "Empty" };
            this.SearchConstantWordList = new KeywordSearch(this.ConstantWordList);
        }
    }
}
