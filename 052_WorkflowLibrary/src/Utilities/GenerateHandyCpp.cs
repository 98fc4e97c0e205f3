using System.Collections.Generic;
using ParseLibrary.Extensions;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.Utilities
{
    /// <summary>
    /// Small C++ generators shared by the wrapper generators: an enum class together with the
    /// functions that turn its values into their schema text and back.
    /// </summary>
    public static class GenerateHandyCpp
    {
        /// <summary>An enum to generate: its C++ name, comment and items.</summary>
        public class EnumToGenerate
        {
            public string SymbolName { get; set; }
            public string Comment { get; set; }
            public List<EnumItem> Items { get; } = new List<EnumItem>();
        }

        /// <summary>An enum item: the schema text of the value and its comment.</summary>
        public class EnumItem
        {
            public string SymbolName { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>
        /// Adds to <paramref name="cppNamespace"/> the enum class and, for it, ToString (value to
        /// schema text) and FromString (schema text to value, false for unknown text). Each item
        /// keeps its schema text as the string form; the C++ member name is that text in PascalCase.
        /// <paramref name="declarationPrefix"/> goes before each function signature (e.g. an export macro).
        /// </summary>
        public static void GenerateEnumWithToAndFromStringConverters(string declarationPrefix, CppFile cppFile, CppNamespace cppNamespace, EnumToGenerate enumToGenerate)
        {
            cppFile.AddAngleBracketInclude("string");

            var enumName = enumToGenerate.SymbolName.Pascal();
            var cppEnum = cppNamespace.AddEnum(enumName);
            cppEnum.Comment = enumToGenerate.Comment;
            foreach (var item in enumToGenerate.Items)
            {
                cppEnum.AddItem(item.SymbolName.Pascal(), item.Comment);
            }

            var prefix = string.IsNullOrEmpty(declarationPrefix) ? "" : declarationPrefix + " ";

            var toString = cppNamespace.AddFunction(prefix + "inline const wchar_t* ToString(" + enumName + " value)");
            toString.Comment = "Returns the schema text of a " + enumName + " value (empty for an unknown value).";
            toString.Add("switch (value)");
            toString.Add("{");
            foreach (var item in enumToGenerate.Items)
            {
                toString.Add("case " + enumName + "::" + item.SymbolName.Pascal() + ": return L\"" + item.SymbolName + "\";");
            }
            toString.Add("}");
            toString.Add("return L\"\";");

            var fromString = cppNamespace.AddFunction(prefix + "inline bool FromString(const std::wstring& text, " + enumName + "& value)");
            fromString.Comment = "Sets value from its schema text; returns false (value unchanged) for unknown text.";
            foreach (var item in enumToGenerate.Items)
            {
                fromString.Add("if (text == L\"" + item.SymbolName + "\") { value = " + enumName + "::" + item.SymbolName.Pascal() + "; return true; }");
            }
            fromString.Add("return false;");
        }
    }
}
