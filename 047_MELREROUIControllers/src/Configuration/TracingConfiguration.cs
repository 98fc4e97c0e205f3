/*
 * Reads and rewrites the trace switch levels kept in application configuration files in the
 * application folder. The two Find methods each read one file, while the two Update methods write
 * the same level into every file of the service group or the user interface group. Reading goes
 * through GetSourceLevelFromConfig, which ORs together the values of all switch entries and falls
 * back to Information on any handled failure. Writing goes through UpdateConfigFile, which edits
 * every switch value and saves only when something changed. Each update calls the shared
 * configuration save before touching any file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using MELRERO.Core.Configuration;
using MELRERO.Core.Diagnostics;

namespace MELRERO.UI.Controllers.Configuration
{
    internal static class TracingConfiguration
    {
        private static readonly string[] _serviceAppConfigFiles = new[]
            {
                "MELRERO.EngineHost.exe.config",
                "MELRERO.ServiceHost.exe.config",
                "MELRERO.TaskHost.exe.config",
                "MELRERO.PSModule.Protect.dll.config"
            };

        private static readonly string[] _uiAppConfigFiles = new[]
            {
                "MELRERO.AC.EventViewer.exe.config",
                "MELRERO.Activation.exe.config",
                "MELRERO.Backup.Protect.Cli.exe.config",
                "MELRERO.Backup.Protect.UI.exe.config",
                "MELRERO.DatabaseConfiguration.exe.config",
                "MELRERO.Protect.exe.config",
                "MELRERO.RdpClient.exe.config",
                "STMgmt.exe.config"
            };

        public static SourceLevels FindServiceTraceSwitchLevel()
        {
            // Only this one of the service files is read, so the reported level can differ from
            // what the other service files hold.
            return GetSourceLevelFromConfig("MELRERO.ServiceHost.exe.config");
        }

        public static SourceLevels FindUITraceSwitchLevel()
        {
            return GetSourceLevelFromConfig("MELRERO.Protect.exe.config");
        }

        /// <summary>
        /// Update tracing levels for service processes.
        /// </summary>
        /// <param name="level">The level to set.</param>
        /// <remarks>
        /// If not all supporting files are updated the service won't reload.
        /// The console service controller keeps track of this and declares
        /// as 'waiting on restart' as necessary.
        /// </remarks>
        public static void UpdateServiceTraceSwitchLevel(SourceLevels level)
        {
            // The configuration save runs once, before the loop, whatever happens to the file
            // updates that follow.
            STConfigurationManager.SaveConfiguration();

            foreach (var file in _serviceAppConfigFiles)
            {
                // A failure on one file is logged and the loop goes on to the next file.
                if (!UpdateConfigFile(file, level))
                {
                    Trace.Out().Error("failed to update configuration file {0}", file);
                }
                else
                {
                    // Set for each file that reports success, including a file whose values
                    // already matched and so was not rewritten; a later failure does not clear it.
                    ConsoleServiceController.RequiresRestart = true;
                }
            }
        }

        /// <summary>
        /// Update tracing levels for ui processes.
        /// </summary>
        public static void UpdateUITraceSwitchLevel(SourceLevels level)
        {
            STConfigurationManager.SaveConfiguration();

            foreach (var file in _uiAppConfigFiles)
            {
                if (!UpdateConfigFile(file, level))
                {
                    Trace.Out().Error("failed to update configuration file {0}", file);
                }
            }
        }

        private static SourceLevels GetSourceLevelFromConfig(string fileName)
        {
            try
            {
                var appConfigFile = Path.Combine(PropertiesController.ApplicationPath, fileName);

                // A missing file, a file with no switch entries, and the three caught exception
                // types all return Information, so callers never get an exception from here and
                // cannot tell a fallback from a real Information setting.
                if (!File.Exists(appConfigFile))
                {
                    Trace.Out().Warning("config file {0} does not exist", appConfigFile);
                    return SourceLevels.Information;
                }

                XPathDocument document;
                // With the resolver cleared, external resources referenced by the file are not
                // loaded; a read-only XPathDocument is enough because nothing is written.
                using (var reader = XmlReader.Create(appConfigFile, new XmlReaderSettings { XmlResolver = null }))
                {
                    document = new XPathDocument(reader);
                }

                var addNodes = document.CreateNavigator().Select("/configuration/system.diagnostics/switches/add");

                if (addNodes.Count == 0)
                {
                    Trace.Out().Warning("cannot read switches node from config {0}", appConfigFile);
                    return SourceLevels.Information;
                }

                // The result starts from Off and every switch value is ORed in. Example:
                // one switch at Off and one at Verbose still give Verbose, because Off adds no
                // bits to the result.
                var levels = SourceLevels.Off;

                foreach (XPathNavigator node in addNodes)
                {
                    // A missing value attribute gives an empty string, which Enum.Parse rejects
                    // with ArgumentException, caught below as Information. Comma lists such as
                    // "Information, ActivityTracing" parse, because SourceLevels is a flags enum.
                    var value = node.GetAttribute("value", string.Empty);
                    levels |= (SourceLevels)Enum.Parse(typeof(SourceLevels), value);
                }

                return levels;
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e);
                return SourceLevels.Information;
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.Out().Error(e);
                return SourceLevels.Information;
            }
            catch (IOException e)
            {
                Trace.Out().Error(e);
                return SourceLevels.Information;
            }
        }

        private static bool UpdateConfigFile(string fileName, SourceLevels level)
        {
            try
            {
                var appConfigFile = Path.Combine(PropertiesController.ApplicationPath, fileName);

                if (!File.Exists(appConfigFile))
                {
                    Trace.Out().Warning("config file {0} does not exist", appConfigFile);
                    return false;
                }

                // XmlDocument is used here instead of XPathDocument because its navigator is
                // editable, which SetValue below needs.
                var document = new XmlDocument { XmlResolver = null };
                using (var reader = XmlReader.Create(appConfigFile, new XmlReaderSettings { XmlResolver = null }))
                {
                    document.Load(reader);
                }

                var addNodes = document.CreateNavigator().Select("/configuration/system.diagnostics/switches/add");

                if (addNodes.Count == 0)
                {
                    Trace.Out().Warning("cannot read switches node from config {0}", appConfigFile);
                    return false;
                }

                bool saveConfig = false;
                foreach (XPathNavigator node in addNodes)
                {
                    // MoveToAttribute leaves the navigator on the attribute node, so node.Value
                    // and SetValue act on the attribute. An element without a value attribute is
                    // skipped.
                    if (node.MoveToAttribute("value", string.Empty)
                        && ((SourceLevels)Enum.Parse(typeof(SourceLevels), node.Value)) != level)
                    {
                        // ToString writes combined flags as a comma list, so Information with
                        // ActivityTracing becomes "Information, ActivityTracing", which
                        // GetSourceLevelFromConfig parses back.
                        node.SetValue(level.ToString());
                        saveConfig = true;
                    }
                }

                if (saveConfig)
                {
                    document.Save(appConfigFile);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.Out().Error(e);
                return false;
            }
            catch (IOException e)
            {
                Trace.Out().Error(e);
                return false;
            }

            // True means the file exists, has switch entries and raised no caught exception,
            // whether or not it was saved.
            return true;
        }
    }
}
