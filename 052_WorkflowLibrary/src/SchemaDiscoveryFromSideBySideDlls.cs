/*
 * Discovers schemas by loading COM DLLs side by side from the Win32 workspace directories.
 * Discover first copies every directory's DLLs into one temporary folder. It then opens each
 * directory's manifest, apart from the program's own directory, and creates every class listed in
 * it. Classes implementing IEcaSchema add an entry of type Unknown with translated system schema
 * text. Discover and Rediscover share one cached list, and entries are keyed by clsid, so a class
 * found in more than one place is recorded once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ParseLibrary.Utilities;
using WorkflowLibrary.Utilities;
using WorkflowLibrary.Utilities.Com;
using static ParseLibrary.Utilities.WorkspaceDirectories;

namespace WorkflowLibrary
{
    public class SchemaDiscoveryFromSideBySideDlls : ISchemaDiscovery
    {
        IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator;
        string sideBySideFolder;
        List<DiscoveredSchema> results = null;
        public SchemaDiscoveryFromSideBySideDlls(IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator)
        {
            this.ixralioSchemaTranslator = ixralioSchemaTranslator;
            sideBySideFolder = WorkflowLibrary.Utilities.Paths.SxSTempPath;
        }
        public List<DiscoveredSchema> Discover()
        {
            try
            {
                // The list is assigned before any work starts. If an ApplicationException
                // interrupts discovery, the partial list stays cached and later calls return it
                // unchanged.
                if (results != null) return results;
                results = new List<DiscoveredSchema>();

                var x = WorkspaceDirectories.GetWorkspaceDirectories(Platform.Win32);
                // All copying finishes before the first manifest is opened, so the shared folder
                // already holds the DLLs of every directory.
                foreach (var d in x)
                {
                    ComSideBySide.TakeCopyOfDlls(d.FullName, sideBySideFolder);
                }

                foreach (var d in x)
                {
                    // This is an exact, case-sensitive string comparison against the base
                    // directory with its trailing separator removed.
                    if (string.Compare(Convert.ToString(d), Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory)) == 0)
                    {
                        //Skip the ParseDialog directory
                        continue;
                    }
                    DiscoverFromDirectory(d.FullName);
                }
                return results;
            }
            catch (ApplicationException)
            {                
            }
            return results;
        }

        //Same as discover but using an extra "command-line" parameter
        public List<DiscoveredSchema> Rediscover(string ecaTasksDir)
        {
            try
            {
                // Ensures the workspace directories are discovered first, so that the extra
                // directory adds to the full list rather than replacing it.
                if (results == null) Discover();
                ComSideBySide.TakeCopyOfDlls(ecaTasksDir, sideBySideFolder);
                DiscoverFromDirectory(ecaTasksDir);
                return results;
            }
            catch (ApplicationException)
            {
            }
            return results;
        }
        void DiscoverFromDirectory(string componentsDir)
        {
            // Disposing the context closes the side-by-side activation, so every class in the
            // manifest is created inside the using block.
            using (var sxsContext = new ComSideBySide(componentsDir, sideBySideFolder))
            {
                foreach (var pair in sxsContext.Manifest.Classes)
                {
                    var classes = pair.Value;
                    foreach (var classDetails in classes)
                    {
                        // Any failure for a single class is swallowed, so one faulty component
                        // does not stop discovery of the rest.
                        try
                        {
                            var component = ComSideBySide.CreateComponent(classDetails.Clsid);
                            if (component is ContextTlb.IEcaSchema)
                            {
                                var schemaSource = (ContextTlb.IEcaSchema)component;
                                var sourceInfo = new System.Collections.Generic.Dictionary<string, string>()
                                {
                                    { "file", classDetails.TypeLib.FleName },
                                    { "name", classDetails.Name },
                                    { "clsid", classDetails.Clsid.ToString() },
                                };
                                ExtractSchema(results, schemaSource, sourceInfo);
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        void ExtractSchema(List<DiscoveredSchema> result, ContextTlb.IEcaSchema schemaSource, Dictionary<string, string> sourceInfo)
        {
            var ixralioSchemaText = "";
            schemaSource.GetSchema(ref ixralioSchemaText);

            var clsid = sourceInfo["clsid"];
            // The first entry recorded for a clsid wins, and later ones are dropped without any
            // entry. The indexer works because every entry in this list comes from this method and
            // so has a clsid key.
            if (result.Any(x => x.SourceInfo["clsid"] == clsid)) return;

            result.Add(new DiscoveredSchema()
            {
                OriginalSchemaText = ixralioSchemaText,
                SourceInfo = sourceInfo,
                Type = DiscoveredSchemaType.Unknown,
                SystemSchemaText = ixralioSchemaTranslator.TranslateDiscoveredSchemaToSystemSchema(ixralioSchemaText),
            });
        }
    }
}
