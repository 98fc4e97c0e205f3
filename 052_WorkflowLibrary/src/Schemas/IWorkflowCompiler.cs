/*
 * Declares a compiler that turns workflow text and a schema into JSON, returning errors through a
 * separate list.
 */
using System.Collections.Generic;
namespace WorkflowLibrary.Schemas {
    public interface IWorkflowCompiler {
        string CompileToJson(string workflowText, string workflowSchema, string workflowName, out List<string> errors);
    }
}
