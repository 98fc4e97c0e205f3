/*
 * Exported through MEF as a schema plugin that delegates to a WorkflowFactory created in
 * Initialize, so Initialize has to be called before the other methods.
 */
using System.Collections.Generic;

using System.ComponentModel.Composition;

using ParseLibrary;
using ParseLibrary.Interfaces;

namespace WorkflowLibrary
{
    [Export(typeof(ISchemaPlugin))]
    public class WorkflowSchemaPlugin : ISchemaPlugin
    {
        public void Initialize(IUi ui)
        {
            workflowFactory = new WorkflowFactory(ui);
        }

        public IEnumerable<IConfigurableOptions> GetConfigurableOptions()
        {
            return workflowFactory.GetConfigurableOptions();
        }

        /// <summary>
        /// Yields the five schema makers lazily in this fixed order; each factory call runs only
        /// when enumeration reaches it.
        /// </summary>
        public IEnumerable<ISchemaMaker> GetSchemaMakers()
        {
            yield return workflowFactory.GetEcaSchema();
            yield return workflowFactory.GetWorkflowSchema();
            yield return workflowFactory.GetTaskSchema();
            yield return workflowFactory.GetDocumentSchema();
            yield return workflowFactory.GetModelSchema();
        }

        WorkflowFactory workflowFactory;
    }
}
