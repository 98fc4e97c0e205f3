using System.Windows.Automation.Provider;

namespace AM.Controls
{
    /// <summary>
    /// A grid control (STGrid) that answers UI Automation as a table of rows and cells with a
    /// selection, so accessibility tools can read it.
    /// </summary>
    public interface ISTGridProvider : ITableProvider, ISelectionProvider
    {
    }
}
