/*
 * Helper entry points for building the capability from policy parts and for turning h-doc text
 * into beautified JSON. Imports met while parsing are resolved by file name alone against
 * resources found by ResourceReader, so a directory in an import path has no effect on which text
 * is found.
 */
using System.Collections.Generic;
using System.IO;
using MELRERO.Engines.Policy;
using ValroTro.EcaEngine.EcaConfiguration;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace AppControl.Capability
{
    public class ConfigurationToAppControlCapability
    {
        public static AppControlCapability ToAppControlCapability(IEnumerable<PolicyDataItemWriter> parts)
        {
            // A thin wrapper over the parts constructor, so the result has no scheduled event
            // upload.
            return new AppControlCapability(parts);
        }

        public static string ConfigurationToJson(string config, string fileName)
        {
            // Null or empty input skips parsing and yields an empty JSON string.
            if (string.IsNullOrEmpty(config))
            {
                return string.Empty;
            }

            // The file name goes to the parser with the text, and ResolveFile supplies the content
            // of any imported files.
            var content = Document.Parse(config, fileName, ResolveFile);
            var jsonizer = new Jsonizer { Beautify = true };
            return jsonizer.Jsonize(content);
        }

        /// <summary>
        /// Resolves the file when an "import" statement is encountered.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="optionalWorkingDirectory">The optional working directory.</param>
        /// <returns>File contents.</returns>
        private static ResolvedFile ResolveFile(string fileName, string optionalWorkingDirectory)
        {
            // Only the last path segment is kept, so "sub/base.h-doc" and "base.h-doc" resolve to
            // the same resource.
            var shortFileName = Path.GetFileName(fileName);
            string resolvedFileName;
            var text = ParseLibrary.Utilities.ResourceReader.FindResourceFromFileName(shortFileName, out resolvedFileName);
            if (text == null)
            {
                // Null signals to the parser that the import was not found.
                return null;
            }

            return new ResolvedFile { Content = text, OptionalResolvedFileName = resolvedFileName };
        }
    }
}
