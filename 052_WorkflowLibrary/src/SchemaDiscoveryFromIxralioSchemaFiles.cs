/*
 * Reads every "*.h-schema" file in the task schemas folder through the injected file system and
 * records each text unchanged as an HSchema entry, with its file name as source info. Any
 * exception, from listing or from reading, is shown through the UI. The entries read before the
 * failure are still returned, so the caller gets a list even after an error.
 */
using ParseLibrary.Interfaces;
using System;
using System.Collections.Generic;

namespace WorkflowLibrary
{
    internal class SchemaDiscoveryFromIxralioSchemaFiles : ISchemaDiscovery
    {
        IFileSystem fileSystem;
        IUi ui;

        public SchemaDiscoveryFromIxralioSchemaFiles(IFileSystem fileSystem, IUi ui)
        {
            this.fileSystem = fileSystem;
            this.ui = ui;
        }

        public List<DiscoveredSchema> Discover()
        {
            var result = new List<DiscoveredSchema>();
            try
            {
                var files = fileSystem.EnumerateFiles(
                   WorkflowConstants.TaskSchemasFolder,
                   "*.h-schema");
                foreach (var file in files)
                {
                    var schema = fileSystem.ReadAllText(file);
                    var sourceInfo = new Dictionary<string, string>() { { "fileName", file } };
                    result.Add(new DiscoveredSchema()
                    {
                        SystemSchemaText = schema,
                        SourceInfo = sourceInfo,
                        Type = DiscoveredSchemaType.HSchema,
                    });
                }
            }
            catch (Exception ex)
            {
                var message = $"Failed to Load Schema.{Environment.NewLine}{Environment.NewLine}{ex}";
                ui.ShowError("Reload ixralio_workflow schema", message);
            }
            return result;
        }
    }
}
