namespace ParseLibrary.Utilities
{
    /// <summary>
    /// The Translation, XmlUtilities and CppGenerator conversions as string extensions, for the
    /// generators that chain them.
    /// </summary>
    public static class StringExtensions
    {
        public static string ToPascal(this string editorSymbol) => Translation.ToPascal(editorSymbol);

        public static string ToEditorSymbol(this string name) => Translation.ToEditorSymbol(name);

        public static string PluralizeLastWord(this string editorSymbol) => Translation.PluralizeLastWord(editorSymbol);

        public static string XmlEscape(this string unescaped) => XmlUtilities.XmlEscape(unescaped);

        public static string ToCppWideStringLiteral(this string text) => CppGenerator.ToCppWideStringLiteral(text);
    }
}
