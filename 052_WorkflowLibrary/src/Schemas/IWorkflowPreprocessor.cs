using System.Collections.Generic;

using WorkflowLibrary.GeneratedSchemas.CoreWorkflow;

namespace WorkflowLibrary.Schemas {
    /// <summary>
    ///  This pre processes a workflow
    /// </summary>
    public interface IWorkflowPreprocessor {
        /// <summary>
        /// This returns a list of strings; callers get the results back as this list.
        /// </summary>
        List<string> Preprocess(IxralioWorkflow wf);
    }
}
