using System.Windows.Forms;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// This interface is used to show visually different pages of a given action to be edited by a user
    ///  For example Page one is a General page, where the name and description would be displayed, page two an advance page, where conditions, and stop if fails could be specified.
    /// </summary>
    public interface IPlugInActionPage
    {
        /// <summary>
        /// Name that appears in the tab control.
        /// </summary>
        string PageName { get; }

        /// <summary>
        /// Pass back any settings  
        /// </summary>
        object Properties { set; }

        /// <summary>
        /// View to display on this tab
        /// </summary>
        UserControl View { get; }

        /// <summary>
        /// When a tab is first invoked this is called so that any processing that needs to occure to be ready to show the tab.  
        /// This could be the loading of data from an external source such as the file.
        /// </summary>
        void CreateView();

        /// <summary>
        /// This is called after a tab is deselected that can be used to clean up resources if necessary.
        /// </summary>
        void DestroyView();
    }
}
