using System.Collections.Generic;
namespace WorkflowLibrary {

    /// <summary>
    /// This describes the way to work with workflow plugins
    /// </summary>
    public interface IWorkflowPlugin {
        /// <summary>
        /// The bool return reports whether this plugin produced a result in compiled;
        /// IWorkflowPlugins.CompileConfiguration returns void.
        /// </summary>
        bool CompileConfiguration(Dictionary<string, string> classAttributes, string data, string description, out string compiled);
    }
}
