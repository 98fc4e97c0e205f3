using System.IO;

namespace WorkflowLibrary.Utilities
{
    /// <summary>
    /// Folders the workflow library works in.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// The folder side-by-side copies of component libraries are placed in for schema
        /// discovery (under the user's temp folder; created when first read).
        /// </summary>
        public static string SxSTempPath
        {
            get
            {
                var path = Path.Combine(Path.GetTempPath(), "WorkflowLibrary", "SxS");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
