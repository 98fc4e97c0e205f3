using System.Windows.Forms;
using AMConsole.Controllers;
using DevExpress.XtraBars;

namespace AMConsole.Help
{
    /// <summary>
    /// Supplies the help topic for the item that implements it.
    /// </summary>
    internal interface IHelpTopicSource
    {
        /// <summary>
        /// Gets the help topic from objects that respond to it.
        /// </summary>
        string Topic { get; }
    }
}
