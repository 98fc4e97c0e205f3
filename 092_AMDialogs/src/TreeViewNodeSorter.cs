using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AM.Dialogs
{
    /// <summary>
    /// Common class used to control ordering of nodes in the DevExpress TreeList component.
    /// </summary>
    public static class TreeViewNodeSorter
    {
        #region Fields
        private const int COLUMN_COMPONENT_NAME = 0;
        /// <summary>
        /// A single cached list, so calling setup for a second TreeList leaves the end-of-sorting
        /// unhook acting on the latest one only.
        /// </summary>
        private static TreeList _treeList;
        #endregion

        #region Methods

        /// <summary>
        /// Set up the tree list sorting.
        /// </summary>
        /// <param name="treeList">The TreeList to sort.</param>
        public static void SetupFirstTimeSorting(TreeList treeList)
        {
            // Cache the tree list.
            _treeList = treeList;
            
            _treeList.OptionsBehavior.EnableFiltering = true;
            // Setting the sort order triggers sorting, so the compare handler hooked next governs
            // later sorts until the first EndSorting.
            _treeList.Columns[COLUMN_COMPONENT_NAME].SortOrder = SortOrder.Ascending;
            // The handler is removed in TreeList_EndSorting, so this custom order applies to one
            // sorting pass only.
            _treeList.CompareNodeValues += TreeList_CompareNodeValues;
            _treeList.EndSorting += TreeList_EndSorting;

            _treeList.ExpandAll();
        }
        
        /// <summary>
        /// Compare the node values.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="CompareNodeValuesEventArgs"/> that contains the event data.</param>
        private static void TreeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            try
            {
                // Only top-level nodes are ordered by name; deeper levels fall through to a result
                // of 0.
                if ((e.Node1.Level == 0) && (e.Node2.Level == 0))
                {
                    // Equal names give 1, never 0, so two identically named roots still compare as
                    // unequal.
                    e.Result = string.Compare((string)e.NodeValue1, (string)e.NodeValue2, StringComparison.OrdinalIgnoreCase) < 0 ? -1 : 1;
                    return;
                }
            }
            catch (InvalidCastException)
            {
                // If either of the NodeValues are binary, a cast to string will fail, so the exception is swallowed.
            }

            // A result of 0 leaves these nodes unordered relative to each other.
            e.Result = 0;
        }

        /// <summary>
        /// Stop custom comparing once sorting has completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private static void TreeList_EndSorting(object sender, EventArgs e)
        {
            // Unhook the NodeValues compare.
            _treeList.CompareNodeValues -= TreeList_CompareNodeValues;
        }
        #endregion
    }
}
