using System.Linq;

namespace PlugInActions
{
    /// <summary>
    /// Used for each to determin if an plug in was invokde manually or automatically from the treeview node
    /// </summary>
    public enum InvokeReason
    {
        /// <summary>
        /// Invoked manually by user clicking menu item or similar.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Invoke automatically by an each operation
        /// </summary>
        Automatic =1
    }
}
