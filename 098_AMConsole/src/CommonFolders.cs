/*
 * Resolves the ACEcaTasks folder beside the executing assembly's file, rebuilding the path on each
 * read of the property.
 */
using System.Reflection;
using System.IO;

namespace AMConsole
{
    public static class CommonFolders
    {
        public static string WorkflowConfigurationTasksPath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ACEcaTasks");
            }
        }
    }
}
