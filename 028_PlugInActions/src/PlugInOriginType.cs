using System.Linq;

namespace PlugInActions
{
    /// <summary>
    /// Implicit values are used, so EnvironmentManager is 0 and the default when unset.
    /// </summary>
    public enum PlugInOriginType
    {
        /// <summary>
        /// The plug in originated from an environment manager configuration console.
        /// </summary>
        EnvironmentManager,
        /// <summary>
        /// The plug in originated from an application manager configuration console.
        /// </summary>
        ApplicationManager
    }
}
