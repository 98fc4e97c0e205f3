using System.Windows.Automation.Provider;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A console grid that UI Automation reads as a table whose rows can be selected.
    /// </summary>
    public interface ISTGridProvider : ITableProvider, ISelectionProvider, IRawElementProviderSimple
    {
    }
}
