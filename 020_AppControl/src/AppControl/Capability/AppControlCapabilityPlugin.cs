/*
 * Exposes the application control capability to the policy host through MEF export and lists the
 * two engine installers. GetCapability looks next to the executing assembly: a config.aamp file
 * wins and is passed as raw bytes; otherwise an AcConfig.h-doc file is turned into a JSON part,
 * with an optional ECA config as a second text part; with neither file it returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    [Export(typeof(ICapabilityPlugin))]
    public class AppControlCapabilityPlugin : ICapabilityPlugin
    {
        public MELRERO.Engines.Policy.Capability GetCapability()
        {
            // All three paths resolve against the assembly's own folder, not the process working
            // directory.
            var aampFileName = Path.Combine(AssemblyDirectory, "config.aamp");
            var hdocFileName = Path.Combine(AssemblyDirectory, "AcConfig.h-doc");
            var ecaconfigFileName = Path.Combine(AssemblyDirectory, "IxralioEcaConfig.h-doc");

            // The aamp file is checked first, so when both files exist the h-doc file is ignored.
            if (File.Exists(aampFileName))
            {
                var aampPartsList = new List<PolicyDataItemWriter>
                {
                    new ByteArrayAsPolicyDataItemWriterAdaptor("AcConfig.aamp", File.ReadAllBytes(aampFileName))
                };

                return ConfigurationToAppControlCapability.ToAppControlCapability(aampPartsList);
            }

            if (File.Exists(hdocFileName))
            {
                // A missing ECA config file gives an empty string, so the EcaConfig.json part is
                // still written, with no content.
                var ixralioEcaConfiguration = File.Exists(ecaconfigFileName)
                    ? File.ReadAllText(ecaconfigFileName)
                    : string.Empty;
                // The h-doc adaptor converts this text to JSON in its constructor, so parse errors
                // surface here, during GetCapability.
                var hdocText = File.ReadAllText(hdocFileName);
                var hdocPartsList = new List<PolicyDataItemWriter>
                {
                    new HdocAsPolicyDataItemWriterAdaptor("AmConfig.json", hdocText),
                    new StringAsPolicyDataItemWriterAdaptor("EcaConfig.json", ixralioEcaConfiguration)
                };

                return ConfigurationToAppControlCapability.ToAppControlCapability(hdocPartsList);
            }

            return null;
        }

        public IEnumerable<ManifestItem> GetManifestItems()
        {
            var extra = string.Empty;
            var manifestItems = new List<ManifestItem>
            {
                new ManifestItem
                {
                    // Keys match the package ids in AppControlCapability's engine metadata,
                    // linking each installer to its platform.
                    Key = "AGENTAC",
                    Name = "AppControlEngine32" + extra + ".msi",
                    Description = "Application Control Engine",
                    Type = "WindowsInstaller"
                },
                new ManifestItem
                {
                    Key = "AGENTAC64",
                    Name = "AppControlEngine64" + extra + ".msi",
                    Description = "Application Control Engine",
                    Type = "WindowsInstaller"
                }
            };
            return manifestItems;
        }

        /// <summary>
        /// Gets the assembly directory.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so it is parsed and its path unescaped, turning for example
                // %20 back into a space, before the directory name is taken.
                var codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
    }
}
