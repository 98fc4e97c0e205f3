using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using AM.ObjectModel;
using Common.Deployment;
using Convert = System.Convert;
using Encoding = System.Text.Encoding;
using UnicodeEncoding = System.Text.UnicodeEncoding;

namespace AcObjectModel
{
    /// <summary>
    /// This class turns a Configuration into a package. It holds an optional logo and stylesheet,
    /// fixed workflow resources, the translated configuration text and a manifest.
    /// </summary>
    class AampWriter
    {
        /// <summary>
        /// Product key for AM apps.
        /// </summary>
        private const string ProductKey = "B115A9E2-4805-4C7C-BFCB-7FBC5FAC239A";

        /// <summary>
        /// Logo customisation file name without extension.
        /// </summary>
        private const string LogoFileNameNoExt = "MessageBoxLogo";

        /// <summary>
        /// Writes the configuration to the specified <see cref="string"/> path.
        /// </summary>
        /// <param name="filePath">An absolute path.</param>
        /// <param name="config">A <see cref="Configuration"/> to write.</param>
        internal static void Write(string filePath, AcObjectModel.Configuration config)
        {
            var translated = Translator.StaticTranslate(config);
            // FileMode.Create truncates any existing file at the path.
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                Write(stream, config);
            }
        }

        /// <summary>
        /// Writes the configuration to the specified <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> container for the AAMP file.</param>
        /// <param name="config">A <see cref="Configuration"/> to write.</param>
        internal static void Write(Stream stream, AcObjectModel.Configuration config)
        {
            var translated = Translator.StaticTranslate(config);
            var files = new FileDictionary();
            if (config.MessageSettings.Logo != null)
            {
                // The logo goes in as "MessageBoxLogo" plus the lower-cased logo type as its
                // extension. The stylesheet is added only alongside a logo. With no logo, neither
                // file is packaged.
                files.Add($"{LogoFileNameNoExt}.{config.MessageSettings.Logo.Type.ToString().ToLower()}", Convert.FromBase64String(config.MessageSettings.Logo.Base64Encoded));
                files.Add("MessageSettings.css", Encoding.ASCII.GetBytes(Properties.Resource.MessageSettingsCss));
            }
            // The workflow files always go in, whatever the configuration. They come from embedded
            // resources encoded as ASCII.
            files.Add("fixed-workflow.json", Encoding.ASCII.GetBytes(Properties.Resource.FixedWorkflowJson));
            files.Add("rule-workflow.json", Encoding.ASCII.GetBytes(Properties.Resource.RuleWorkflowJson));
            // The configuration text is encoded with UnicodeEncoding, which is UTF-16
            // little-endian, unlike the ASCII resource files above.
            files.Add("AcConfig.h-doc", new UnicodeEncoding().GetBytes(translated.ConfigText));

            // The manifest describes the executing assembly, not the configuration, so every
            // package built by the same assembly build shares these values.
            var manifest = CreateManifest();
            var packageManager = new PackageManager();
            // The translated AmApp is written together with the collected files and the manifest
            // into the caller's stream. The caller owns the stream and disposes of it.
            packageManager.WritePackage(stream, translated.AmApp, files, manifest);
        }

        /// <summary>
        /// Creates a new instance of <see cref="Manifest"/> populated with values from the loaded AC assembly.
        /// </summary>
        /// <returns>A new <see cref="Manifest"/>.</returns>
        internal static Manifest CreateManifest()
        {
            var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var majorMinor = new Version(assemblyVersion.Major, assemblyVersion.Minor);
            var manifest = Manifest.ManufactureInstance();
            manifest.ProductKey = ProductKey;
            // Manufacturer and ProductName come from the assembly's Company and Product
            // attributes.
            manifest.Manufacturer = GetAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);
            manifest.CreatorName = "Application Control SDK";
            manifest.CreatorVersion = assemblyVersion.ToString();
            manifest.ProductVersion = $"{majorMinor}.0.0";// product build hardcoded to 0
            manifest.ProductName = GetAssemblyAttribute<AssemblyProductAttribute>(a => a.Product);
            return manifest;
        }

        /// <summary>
        /// Returns a specified attribute from the loaded AC assembly.
        /// </summary>
        /// <typeparam name="T">A type derived from <see cref="Attribute"/>.</typeparam>
        /// <param name="value">Function for retrieving the value of interest.</param>
        /// <returns>The value specified in the attribute.</returns>
        static string GetAssemblyAttribute<T>(Func<T, string> value)
            where T : Attribute
        {
            // GetCustomAttribute returns null when the attribute is absent, and the selector is
            // then called with null.
            var attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value(attribute);
        }
    }
}
