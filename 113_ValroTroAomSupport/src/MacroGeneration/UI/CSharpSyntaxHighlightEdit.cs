/*
 * Sets up the shared SyntaxHighLightEdit base for C#. The constructor sets the comment marks and
 * the quote characters. The two overrides supply the keyword list and the constant-word list, and
 * each wraps its array in a KeywordSearch. Each search is built from the array assigned on the
 * line before it, so changing a list means rebuilding its search as well.
 */
namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Highlighting editor for C#: keywords of the language, // and /* */ comments, double-quoted strings.
    /// </summary>
    public class CSharpSyntaxHighlightEdit : SyntaxHighLightEdit
    {
        public CSharpSyntaxHighlightEdit()
        {
            this.EndOfLineCommentMark = "//";
            // Only the double quote starts a string here.
            this.QuoteChars = "\"";
            this.ClosedCommentStartMark = "/*";
            this.ClosedCommentEndMark = "*/";
        }

        protected override void DefineWordList()
        {
            // The keywords are kept in alphabetical order.
            this.WordList = new string[] { "abstract", "as", "base", "bool", "break", "byte", "case", "catch", "char", "checked", "class", "const", "continue", "decimal", "default", "delegate", "do", "double", "else", "enum", "event", "explicit", "extern", "finally", "fixed", "float", "for", "foreach", "goto", "if", "implicit", "in", "int", "interface", "internal", "is", "lock", "long", "namespace", "new", "object", "operator", "out", "override", "params", "private", "protected", "public", "readonly", "ref", "return", "sbyte", "sealed", "short", "sizeof", "static", "string", "struct", "switch", "this", "throw", "try", "typeof", "uint", "ulong", "unchecked", "unsafe", "ushort", "using", "var", "virtual", "void", "volatile", "while" };
            this.SearchWordList = new KeywordSearch(this.WordList);
        }

        protected override void DefineConstantWordList()
        {
            // The literals true, false and null are kept apart from the keywords, in the constant
            // list.
            this.ConstantWordList = new string[] { "true", "false", "null" };
            this.SearchConstantWordList = new KeywordSearch(this.ConstantWordList);
        }
    }
}
