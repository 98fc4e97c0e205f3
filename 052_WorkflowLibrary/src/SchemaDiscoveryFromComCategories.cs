/*
 * Discovers schemas from COM components registered under the event and task component categories.
 * Discover handles the event category first, then the task category, and keeps the combined list
 * in a field that every later call returns. For each category, DiscoverComponents looks up its id,
 * lists the class ids that implement it, creates each component and extracts the schema of those
 * implementing IEcaSchema. For event components, each event's category is then walked in turn, and
 * its components are recorded as cache schemas. A category or clsid that is already recorded adds
 * an Info entry instead of being processed again, and an unknown category adds an Error entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;
using WorkflowLibrary.Utilities.Com;

namespace WorkflowLibrary
{
    class SchemaDiscoveryFromComCategories : ISchemaDiscovery
    {
        CatInformation catInfo = new CatInformation();

        IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator;
        List<DiscoveredSchema> results;

        public SchemaDiscoveryFromComCategories(IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator)
        {
            SetupDllSearchPath();
            this.ixralioSchemaTranslator = ixralioSchemaTranslator;
        }

        public List<DiscoveredSchema> Discover()
        {
            // Results are cached after the first successful call, so later calls return the same list without
            // re-creating components.
            if (results != null) return results;
            var discovered = new List<DiscoveredSchema>();

            DiscoverComponents(discovered, WorkflowConstants.EcaEventCategoryName, DiscoveredSchemaType.IxralioEvent);
            DiscoverComponents(discovered, WorkflowConstants.EcaTaskCategoryName, DiscoveredSchemaType.IxralioTask);

            results = discovered;
            return results;
        }

        private void DiscoverComponents(List<DiscoveredSchema> result, string catName, DiscoveredSchemaType type)
        {
            // A category counts as processed once an entry carries its cat_name, and only
            // ExtractSchema writes that key. This stops events that share a category from walking
            // it again.
            if (result.Any(x => x.HasSourceInfo("cat_name", catName)))
            {
                var schemaInfo = $"# cat_name '{catName}' has already been processed";
                result.Add(new DiscoveredSchema() { Type = DiscoveredSchemaType.Info, SystemSchemaText = schemaInfo });
                return;
            }

            var catId = catInfo.FindCatIdWithName(catName);
            if (!catId.HasValue)
            {
                var schemaError = $"attribute warning \"Category '{catName}' was not found\"";
                result.Add(new DiscoveredSchema() { Type = DiscoveredSchemaType.Error, SystemSchemaText = schemaError });
                return;
            }

            var classIds = catInfo.GetClassesofImplCategories(new[] { catId.Value });

            foreach (var clsid in classIds)
            {
                // A class listed under several categories is extracted only the first time it is
                // seen.
                if (result.Any(x => x.HasSourceInfo("clsid", clsid.ToString())))
                {
                    var schemaInfo = $"# clsid '{clsid.ToString()}' has already been processed";
                    result.Add(new DiscoveredSchema() { Type = DiscoveredSchemaType.Info, SystemSchemaText = schemaInfo });
                    continue;
                }

                var component = ComSideBySide.CreateComponent(clsid);
                // Components that do not implement IEcaSchema are skipped and leave no entry.
                if (component is ContextTlb.IEcaSchema)
                {
                    var schemaSource = (ContextTlb.IEcaSchema)component;
                    var sourceInfo = new Dictionary<string, string>() { { "clsid", clsid.ToString() }, { "cat_name", catName } };
                    var discoveredIxralioComponents = ExtractSchema(result, schemaSource, sourceInfo, type);
                    // Only event components lead to further discovery. DiscoverContexts passes
                    // IxralioCache, not IxralioEvent, so the walk stops one level deep.
                    if (type == DiscoveredSchemaType.IxralioEvent)
                    {
                        DiscoverContexts(result, discoveredIxralioComponents);
                    }
                }
            }
        }

        private void DiscoverContexts(List<DiscoveredSchema> result, IxralioComponent ixralioComponents)
        {
            foreach (var ev in ixralioComponents.Event)
            {
                var catName = ev.Category_ThrowIfMissing.Value;
                DiscoverComponents(result, catName, DiscoveredSchemaType.IxralioCache);
            }
        }

        private IxralioComponent ExtractSchema(List<DiscoveredSchema> result, ContextTlb.IEcaSchema schemaSource, Dictionary<string, string> sourceInfo, DiscoveredSchemaType type)
        {
            var ixralioSchemaText = "";
            // The schema text comes back through the ref parameter, so the empty string is only an
            // initial value.
            schemaSource.GetSchema(ref ixralioSchemaText);

            result.Add(new DiscoveredSchema()
            {
                OriginalSchemaText = ixralioSchemaText,
                SourceInfo = sourceInfo,
                Type = type,
                SystemSchemaText = ixralioSchemaTranslator.TranslateDiscoveredSchemaToSystemSchema(ixralioSchemaText),
            });
            // The same text is translated twice: to system schema text for the result list, and to
            // an IxralioComponent that is returned so that DiscoverComponents can read the events
            // from it.
            return ixralioSchemaTranslator.DiscoveredSchemaToIxralioComponent(ixralioSchemaText);
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern IntPtr AddDllDirectory(string lpPathName);

        /// <summary>
        /// These values are the LOAD_LIBRARY_SEARCH flags that Windows defines for
        /// SetDefaultDllDirectories. Only DefDirs is used here.
        /// </summary>
        private enum DllSearchFlags
        {
            DefDirs = 0x00001000,
            UserDirs = 0x00000400,
            System32 = 0x00000800,
            AppDir = 0x00000200,
        }
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint SetDefaultDllDirectories([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] DllSearchFlags flags);


        /// <summary>
        /// Runs on each construction and changes DLL lookup for the whole process. When the
        /// registry key is missing, GetValue returns null and the search path is left as it is.
        /// Otherwise the default search is limited to the standard directories, and the configured
        /// directory is added to them, so that components created later can load their dependent
        /// DLLs from there.
        /// </summary>
        static void SetupDllSearchPath()
        {
            var value = Microsoft.Win32.Registry.GetValue(
                "HKEY_LOCAL_MACHINE\\SOFTWARE\\ValroTro\\Ixralio\\Paths", "EcaEngine", string.Empty);
            if (value is string)
            {
                SetDefaultDllDirectories(DllSearchFlags.DefDirs);
                AddDllDirectory((string)value);
            }
        }

    }
}
