using System.Windows.Forms;
using UEM;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// This interface is used for only for configuration wizards created in the wizard menu.  
    /// It is merely created to organize a series of actions normally to be used by an administrator to quickly created concatenated actions to be placed within the treeview.
    /// </summary>
    public interface IPlugInActionWizard : IBasePlugInAction
    {
        /// <summary>
        /// Declared here again because the wizard derives only from IBasePlugInAction. ShowWizard
        /// has a single overload, unlike IPlugInAction.ShowDialog.
        /// </summary>
        ConfigurationContext ConfigurationContext { get; set; }

        /// <summary>
        /// Show the wizard dialog
        /// </summary>
        /// <param name="owner">The owning or parent window</param>
        /// <param name="parameters"></param>
        /// <param name="readOnly">True if parent container is read only.</param>
        /// <returns></returns>
        DialogResult ShowWizard(IWin32Window owner, object parameters, bool readOnly);
    }
}
