using System.Windows.Forms;
using PlugInActions.Controllers;
using UEM;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Interface intended for plug ins that are displayed in a treeview context menu.
    /// i.e. Right Click on an action
    /// </summary>
    public interface IPlugInAction : IBasePlugInAction
    {
        /// <summary>
        /// Name that appears in the action within the treeview
        /// </summary>
        string ActionName { get; }
        /// <summary>
        /// Declared again on IPlugInActionNoDialog and IPlugInActionWizard, because
        /// IBasePlugInAction does not carry it.
        /// </summary>
        ConfigurationContext ConfigurationContext { get; set; }

        /// <summary>
        /// Selected page
        /// </summary>
        int DefaultPageIndex { get; set; }

        /// <summary>
        /// Normal is 0, so an unset value reads as a manual invocation.
        /// </summary>
        InvokeReason InvokedReason { get; set; }
        /// <summary>
        /// Get-only here, while every ShowDialog overload also receives the console as
        /// parentConsole.
        /// </summary>
        ParentConsole ParentConsole { get; }
        /// <summary>
        /// Calls any blocked text libraries required by the action used for the cleanup of libraries when a plugin is removed or cancelled
        /// </summary>
        void BlockedTextLibraries(BlockTextLibraryItemCollection blockedTextLibrary, BlockMessageLibraryCollection blockedMessageLibrary);

        /// <summary>
        /// Form is closing
        /// </summary>
        /// <param name="closeReason">The reason the dialog is closing</param>
        /// <returns></returns>
        bool FormClosing(PlugInActions.Controllers.CloseReason closeReason);

        /// <summary>
        /// This is invoked when the user clicks on the dialog help button.
        /// The host application provides certain implementations.
        /// </summary>
        /// <param name="owner"></param>
        void HelpButtonClick(Control owner);

        /// <summary>
        /// Show a Dialog 
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="parameters"></param>
        /// <param name="parentConsole"></param>
        /// <param name="defaultPage"></param>
        /// <param name="readOnly"></param>
        DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage,
                                       bool readOnly);

        /// <summary>
        /// Show a Dialog 
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="parameters"></param>
        /// <param name="parentConsole"></param>
        /// <param name="defaultPage"></param>
        /// <param name="runAsPage"></param>
        /// <param name="readOnly"></param>
        DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly);
        /// <summary>
        /// Adds conditionRegExSupport to the seven-argument overload. Interfaces on .NET Framework
        /// 4.8 cannot supply default bodies, so implementers must write all three overloads.
        /// </summary>
        DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly, bool conditionRegExSupport);

        /// <summary>
        /// Called prior to changing tab pages
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        bool TabPageChanging(IPlugInActionPage page);
    }
}
