using System.Collections.Generic;
namespace WorkflowLibrary {
    /// <summary>
    /// This describes the way to find a plugin, initialize it, and run it.
    /// </summary>
    public interface IWorkflowPlugins {
        /// <summary>
        /// This is initializes all the plugins if they haven't been initialized and runs them.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="description"></param>
        /// <param name="compiled"></param>
        void CompileConfiguration(Dictionary<string, string> classAttributes, string data, string description, out string compiled); 
    }
}
