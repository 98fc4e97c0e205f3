using System.IO;
using System.Text;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Defines functions that operate on configuration and policy data.
    /// </summary>
    public static class AcObjectModelFunctions
    {
        /// <summary>
        /// Creates a new configuration from its default text.
        /// </summary>
        public static Configuration CreateConfigurationWithDefaults()
        {
            // The defaults come from an embedded resource, which must be present in this assembly
            // under this exact name.
            var configText = ResourceReader.Read("AcObjectModel.AcObjectModelDefaults.h-doc", null);

            return Configuration.CreateFromText(configText);
        }

        /// <summary>
        /// Writes the specified configuration to the specified file path.
        /// </summary>
        public static void WriteConfiguration(string filePath, Configuration config)
        {
            // FileMode.Create truncates an existing file.
            using (var msWriter = new FileStream(filePath, FileMode.Create))
            {
                WriteConfiguration(msWriter, config);
            }
        }

        /// <summary>
        /// Writes the specified configuration to the specified stream.
        /// </summary>
        public static void WriteConfiguration(Stream stream, Configuration config)
        {
            // The final true leaves the caller's stream open; the text is written as UTF-16.
            using (var swWriter = new StreamWriter(stream, Encoding.Unicode, 1024, true))
            {
                // The configuration is serialized against the named schema, and the full document
                // is written out.
                var result = HierarchySerializer.Serialize(config, true, false, "AcObjectModel.h-schema");
                swWriter.Write(result.OptionalFullDocument);
                swWriter.Flush();
            }
        } // WriteConfiguration

        /// <summary>
        /// Creates a new configuration from the contents of the specified file path.
        /// </summary>
        public static Configuration ReadConfiguration(string filePath)
        {
            // ReadAllText detects the encoding from the byte order mark, so UTF-16 files written
            // by WriteConfiguration are read correctly.
            string txtDoc = System.IO.File.ReadAllText(filePath);

            return Configuration.CreateFromText(txtDoc, filePath);
        }

        /// <summary>
        /// Creates a new configuration from the contents of the specified stream.
        /// </summary>
        public static Configuration ReadConfiguration(Stream stream)
        {
            // Falls back to UTF-16 when there is no byte order mark, and leaves the caller's
            // stream open.
            using (var swReader = new StreamReader(stream, Encoding.Unicode, true, 1024, true))
            {
                return Configuration.CreateFromText(swReader.ReadToEnd());
            }
        }

        /// <summary>
        /// Creates a policy file from the specified configuration.
        /// </summary>
        public static void CreatePolicy(string filePath, Configuration config)
        {
            AampWriter.Write(filePath, config);
        }

        /// <summary>
        /// Creates a policy file from the specified configuration.
        /// </summary>
        public static void CreatePolicy(Stream stream, Configuration config)
        {
            AampWriter.Write(stream, config);
        }

        /// <summary>
        /// Calculates the hash of the specified file using the specified hash algorithm.
        /// </summary>
        public static string CalculateFileHash(string filePath, HashAlgorithm hashAlgorithm)
        {
            return SignatureGenerator.CalculateHash(filePath, hashAlgorithm);
        }

    }// Class AcObjectModelFunctions
    /// <summary>
    /// Pairs an application object with its configuration text.
    /// </summary>
    class TranslateResult 
    {
        internal TranslateResult(AM.ObjectModel.Application amApp, string configText)
        {
            this.AmApp = amApp;
            this.ConfigText = configText;
        }

        internal AM.ObjectModel.Application AmApp { get; }
        internal string ConfigText { get; }
    }
}
