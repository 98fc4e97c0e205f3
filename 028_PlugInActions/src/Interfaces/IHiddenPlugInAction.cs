using System;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// This interface provides a means for implementors to show and hide a tab page from the action base page.
    /// For example the run as tab is created based upon convention in the plug in loader and event rather 
    /// than stop if fail can be turned on or off depending of the existance of other actions in the collection.
    /// </summary>
    public interface IHiddenPlugInAction : IPlugInActionPage
    {
        /// <summary>
        /// Raised when the tab page needs to be hidden
        /// </summary>
        event EventHandler HideMe;

        /// <summary>
        /// Raised when the tab page needs to be displayed
        /// </summary>
        event EventHandler ShowMe;

    }
}
