using System.Windows.Forms;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Provide a view that provides changing decription and group description strings.  Used by an expression builder page.
    /// </summary>
    public interface IDescriptionPanel
    {
        /// <summary>
        /// Description that appears above the group description header.
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Desscription that appears in the group header text.
        /// </summary>
        string GroupDescription { get; }
        /// <summary>
        /// The userconrol to be displayed.
        /// </summary>
        UserControl View { get; }
    }
}
