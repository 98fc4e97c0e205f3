using System.Collections.Generic;
using System.Drawing;
using ChangeTracking;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// This interface is intended for plug ins to edit actions that are NOT meant to be displayed in the context menu
    /// In other words child activex and child ifelse types.
    /// </summary>
    public interface IBasePlugInAction
    {
        /// <summary>
        /// Caption text that appears in the context menu and on the page title
        /// </summary>
        string ActionCaption { get; }

        /// <summary>
        /// Description text on the page
        /// </summary>
        string ActionDescription { get; }
        /// <summary>
        /// ActionType below is typed object, while PlugInWizardAttribute holds ActionTypeFlags, so
        /// callers must cast.
        /// </summary>
        string ActionId { get; set; }

        /// <summary>
        /// Image to display on
        /// </summary>
        Image ActionImage { get; }
        object ActionType { get; set; }

        /// <summary>
        /// Image to display on
        /// </summary>
        Image DisabledActionImage { get; }

        /// <summary>
        /// Display options
        /// </summary>
        PlugInActionDisplayOptions DisplayOptions { get; set; }

        /// <summary>
        /// Yields ChangeTracking.ChangeSummary items, whereas IExpressionBuilderPage.LogStatements
        /// yields plain strings.
        /// </summary>
        IEnumerable<ChangeSummary> LogStatements { get; }

        /// <summary>
        /// MenuOrder matches the value PlugInWizardAttribute carries, which defaults to 0.
        /// </summary>
        int MenuOrder { get; set; }
        PlugInOriginType PlugInOrigin { get; set; }
        /// <summary>
        /// Show or hide the run as tab for the action.
        /// </summary>
        bool ShowRunAs { get; set; }
    }
}
