/*
 * Converts between underscore-separated lowercase editor symbols and Pascal, camel, label and
 * plural forms. ToEditorSymbol and ToPascal work as a rough round trip, used elsewhere for enum
 * values and type names. ReplaceAll repeats a replacement until the string stops changing.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Data.Entity.Design.PluralizationServices;

namespace ParseLibrary.Utilities
{
    public static class Translation
    {
        /// <summary>
        /// One en-US pluralization service, created once and shared by every call.
        /// </summary>
        static PluralizationService pluralizer = PluralizationService.CreateService(CultureInfo.CreateSpecificCulture("en-us"));

        /// <summary>
        /// Only the last segment is pluralized: "order_line" becomes "order_lines".
        /// </summary>
        public static string PluralizeLastWord(string editorSymbol)
        {
            var symbols = editorSymbol.Split(new char[] { '_' });
            symbols[symbols.Length - 1] = pluralizer.Pluralize(symbols[symbols.Length - 1]);
            return string.Join("_", symbols);
        }

        /// <summary>
        /// Each segment is capitalized and the segments are joined. A segment whose first character
        /// is unchanged by ToUpper, such as a digit, keeps its underscore unless it is first, so
        /// "a_1" becomes "A_1". Empty segments, from empty input or doubled underscores, make
        /// Substring throw.
        /// </summary>
        public static string ToPascal(string editorSymbol)
        {
            var symbols = editorSymbol.Split(new char[] { '_' });
            for (var i = 0; i < symbols.Length; i++)
            {
                var symbol = symbols[i];
                if (symbol.Substring(0, 1).ToUpper() == symbol.Substring(0, 1))
                {
                    if (i == 0)
                    {
                        symbols[i] = symbol.Substring(0, 1).ToUpper() + symbol.Substring(1);
                    }
                    else
                    {
                        symbols[i] = "_" + symbol;
                    }
                }
                else
                {
                    symbols[i] = symbol.Substring(0, 1).ToUpper() + symbol.Substring(1);
                }
            }
            return string.Join("", symbols);
        }

        /// <summary>
        /// Same as ToPascal except that the first segment is left as is: "order_line" becomes
        /// "orderLine".
        /// </summary>
        public static string ToCamel(string editorSymbol)
        {
            var symbols = editorSymbol.Split(new char[] { '_' });
            for (var i = 0; i < symbols.Length; i++)
            {
                var symbol = symbols[i];
                if (i != 0)
                {
                    if (symbol.Substring(0, 1).ToUpper() == symbol.Substring(0, 1))
                    {
                        symbols[i] = "_" + symbol;
                    }
                    else
                    {
                        symbols[i] = symbol.Substring(0, 1).ToUpper() + symbol.Substring(1);
                    }
                }
                else
                {
                    symbols[i] = symbol;
                }
            }
            return string.Join("", symbols);
        }

        /// <summary>
        /// Example: "My Value" becomes "My_Value". An underscore goes before each character that
        /// lowercasing changes, except the first, giving "my__value", and the collapse below leaves
        /// "my_value".
        /// </summary>
        public static string ToEditorSymbol(string name)
        {
            name = name.Replace(" ", "_");
            var lower = name.ToLower(CultureInfo.CreateSpecificCulture("en-us"));
            if (name != lower)
            {
                string result = string.Empty;
                for (var i = 0; i < name.Length; i++)
                {
                    if (i != 0 && name[i] != lower[i])
                    {
                        result += "_";
                    }
                    result += lower[i].ToString();
                }
                name = result;
            }

            name = ReplaceAll(name, "__", "_");
            // Dots become _dot_, so "a.b" and "a._b" both become "a_dot_b".
            name = ReplaceAll(name, "._", "_dot_");
            name = ReplaceAll(name, ".", "_dot_");
            var txt = "";

            // Any other character becomes "u" plus its UTF-16 code, so "-" turns into "u45".
            foreach (var l in name)
            {
                if (Char.IsLetterOrDigit(l) || l == '_')
                {
                    txt = txt + l;
                }
                else
                {
                    txt = txt + "u" + Convert.ToUInt16(l);
                }
            }
            return txt;
        }

        /// <summary>
        /// Words are capitalized and joined with spaces, then a space goes at each change between
        /// digits and non-digits: "item_2b" becomes "Item  2 b", with two spaces before the 2.
        /// </summary>
        public static string ToLabel(string symbol)
        {
            var splitter = new char[] { '_' };
            var words = symbol.Split(splitter);
            for (int i = 0; i < words.Length; i++)
            {
                var word = words[i];
                if (word.Length > 0)
                {
                    words[i] = word.Substring(0, 1).ToUpper(CultureInfo.CreateSpecificCulture("en-us")) + word.Substring(1);
                }
            }
            var prelabel = string.Join(" ", words);
            var label = string.Empty;
            bool lastWasDigit = false;
            foreach (var c in prelabel)
            {
                bool isDigit = Char.IsDigit(c);
                if ((isDigit && !lastWasDigit) || (!isDigit && lastWasDigit))
                    label += " ";
                label += c;
                lastWasDigit = Char.IsDigit(c);
            }
            return label;
        }

        /// <summary>
        /// Repeats until nothing changes, so "____" collapses all the way down to "_".
        /// </summary>
        private static string ReplaceAll(string name, string find, string replacement)
        {
            while (true)
            {
                var old = name;
                name = name.Replace(find, replacement);
                if (old == name) { break; }
            }
            return name;
        }

        /// <summary>
        /// Null or whitespace-only text gives an empty string. Lines are rejoined with
        /// Environment.NewLine, so mixed line endings come out uniform.
        /// </summary>
        public static string PrefixEachLine(string text, string prefixToAdd)
        {
            if (string.IsNullOrWhiteSpace(text)) { return string.Empty; }
            var split = text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            var prefixed = split.Select(l => prefixToAdd + l);
            return string.Join(Environment.NewLine, prefixed);
        }
    }
}
