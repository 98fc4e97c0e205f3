/*
 * Turns a script file's text into a Script by cutting it into parts, each removed from the working
 * string in turn. The parts are the XML metadata inside a <# ... #> block comment, the
 * ST-ConsoleBegin and ST-ConsoleEnd functions, and a signature block. Whatever is left becomes the
 * body. The parsed metadata is then checked for blank required fields, and a single XmlException
 * lists all of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using MELRERO.Engines.PowerShell.Properties;

namespace MELRERO.Engines.PowerShell
{
    /// <summary>
    /// Helper class for getting <see cref="Script"/> objects from files.
    /// </summary>
    public static class ScriptFile
    {
        /// <summary>
        /// Creates a <see cref="Script"/> object from a file.
        /// </summary>
        /// <param name="fileName">The fully qualified path where the script is located.</param>
        /// <returns>A <see cref="Script"/> object.</returns>
        public static Script GetScriptFromFile(string fileName)
        {
            return GetScriptFromString(GetRawScriptFromFile(fileName));
        }

        /// <summary>
        /// Creates a <see cref="Script"/> from a string containing a full script.
        /// </summary>
        /// <param name="rawScript">The script text, including embedded metadata.</param>
        /// <returns>A <see cref="Script"/> object.</returns>
        public static Script GetScriptFromString(string rawScript)
        {
            // Each helper takes the text by ref and removes what it extracts, so the order
            // matters: metadata first, then the two console functions, then the signature, leaving
            // only the body.
            Script script = GetScriptWithMetaData(ref rawScript);

            script.ConsoleBegin = GetFunction(ref rawScript, "ST-ConsoleBegin");
            script.ConsoleEnd = GetFunction(ref rawScript, "ST-ConsoleEnd");
            RemoveSignature(ref rawScript);
            // TrimEnd also drops the whitespace left behind where a trailing signature block was
            // cut out.
            script.Body = rawScript.TrimEnd();

            // Runs after parsing because ReadXml accepts required elements that are present but
            // blank; this check catches empty or whitespace-only values.
            CheckRequiredFields(script);

            return script;
        }

        /// <summary>
        /// Collects every blank field before throwing, so one error names all of them. For a blank
        /// author and purpose, the message is MissingRequiredData followed by two indented lines,
        /// author and purpose.
        /// </summary>
        private static void CheckRequiredFields(Script script)
        {
            List<string> badFields = new List<string>();

            VerifyNonEmptyString("name", script.Name, badFields);
            VerifyNonEmptyString("author", script.Author, badFields);
            VerifyNonEmptyString("category", script.Category, badFields);
            VerifyNonEmptyString("purpose", script.Purpose, badFields);
            VerifyNonEmptyString("inputs", script.InputDescription, badFields);
            VerifyNonEmptyString("outputs", script.OutputDescription, badFields);

            if (badFields.Count > 0)
            {
                StringBuilder errorBuilder = new StringBuilder(Resources.MissingRequiredData);

                foreach (string badField in badFields)
                {
                    errorBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}   {1}", Environment.NewLine, badField);
                }

                throw new XmlException(errorBuilder.ToString());
            }
        }

        private static string GetFunction(ref string rawScript, string functionName)
        {
            // {0} is the function name and }} becomes a single }. With Multiline and Singleline,
            // the match starts at a line beginning with "function ST-ConsoleBegin", runs lazily to
            // the first line that starts with }, and also swallows the whitespace after it. Group
            // 1 excludes that whitespace, so the returned text ends at the brace.
            string functionRegex = string.Format(CultureInfo.CurrentCulture, @"(^function +{0}.*?^}})[ \t\r\n]*", functionName);
            string functionText = string.Empty;

            Match functionMatch = Regex.Match(rawScript, functionRegex, RegexOptions.Multiline | RegexOptions.Singleline);

            // When the function is not found, the method returns an empty string and leaves the
            // text unchanged.
            if (functionMatch.Success)
            {
                functionText = functionMatch.Groups[1].Value;
                rawScript = rawScript.Remove(functionMatch.Index, functionMatch.Length);
            }

            return functionText;
        }

        /// <summary>
        /// File.ReadAllText picks the encoding from a byte order mark and otherwise reads UTF-8; a
        /// missing file throws.
        /// </summary>
        private static string GetRawScriptFromFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }

        private static Script GetScriptWithMetaData(ref string rawScript)
        {
            Script script = new Script();
            // The XML part is greedy, so it runs from the first <stScript to the last </stScript>.
            // Only group 2 is parsed, but the whole match, including the comment markers and
            // surrounding whitespace, is removed afterwards.
            Match match = Regex.Match(rawScript, @"(<#[ \t\r\n]*)(<stScript.*</stScript>)([ \t\r\n]*#>[ \t\r\n]*)",
                RegexOptions.Multiline | RegexOptions.Singleline);

            if (match.Success)
            {
                string metaData = match.Groups[2].Value;

                // The new reader starts before the root element, which is where ReadXml's
                // ReadToDescendant("stScript") begins its search.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(metaData)))
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    script.ReadXml(reader);
                }

                rawScript = rawScript.Remove(match.Index, match.Length);
            }
            else
            {
                throw new XmlException(Resources.ScriptMetadataMissingOrIncorrect);
            }

            return script;
        }

        private static void RemoveSignature(ref string rawScript)
        {
            // Cuts everything from the begin marker through the last end marker; text without the
            // markers passes through unchanged.
            Match match = Regex.Match(rawScript, @"# SIG # Begin signature block.*# SIG # End signature block",
                RegexOptions.Multiline | RegexOptions.Singleline);

            if (match.Success)
            {
                rawScript = rawScript.Remove(match.Index, match.Length);
            }
        }

        private static void VerifyNonEmptyString(string name, string value, ICollection<string> badFields)
        {
            // Null, empty and whitespace-only values all count as missing.
            if (string.IsNullOrWhiteSpace(value))
            {
                badFields.Add(name);
            }
        }
    }
}
