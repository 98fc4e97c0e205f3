/*
 * Extends the DevExpress tree list so screen readers get row and cell names built from the node's
 * path of automation names. It also turns Ctrl+F into an event for the hosting code and keeps the
 * built-in find panel off.
 */
namespace AMConsole.NavBars
{
    using System;
    using System.Windows.Forms;

    using DevExpress.Accessibility;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Accessibility;

    internal class CustomTreeListAccessibleDataRow : TreeListAccessibleDataRow
    {
        internal CustomTreeListAccessibleDataRow(TreeList owner, int rowIndex) :
            base(owner, rowIndex)
        {
        }
        protected override string GetAccessibleRowName()
        {
            TreeListNode node = TreeList.GetNodeByVisibleIndex(RowIndex);
            return CustomTreeListCell.GetNodePath(node);
        }
        
        public override IAccessibleGridRowCell GetCell(int index)
        {
            // Index beyond the visible columns yields null rather than throwing.
            if (index < TreeList.VisibleColumns.Count)
                return new CustomTreeListCell(TreeList, RowIndex, TreeList.VisibleColumns[index]);
            return null;
        }
    }

    internal class CustomTreeList : TreeList, IAccessibleGrid
    {
        /// <summary>
        /// Explicit interface member, so the accessibility layer receives the custom row type whose
        /// name is the node path.
        /// </summary>
        IAccessibleGridRow IAccessibleGrid.GetRow(int index)
        {
            return new CustomTreeListAccessibleDataRow(this, index);
        }

        internal event Action OpenSearchConfiguration;

        protected override void
            OnEnter(
            EventArgs e)
        {
            // Reset on every focus entry, so the find panel stays off even if something enabled it
            // meanwhile.
            OptionsFind.AllowFindPanel = false;
            base.OnEnter(e);
        }

        protected override void
            OnKeyUp(
            KeyEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Ctrl+F is consumed here: the base handler never sees it, even when nobody subscribes
            // to the event.
            if (e.Control &&
                e.KeyCode == Keys.F)
            {
                // Copied to a local so the null check and the call use the same delegate.
                var handler = OpenSearchConfiguration;
                if (handler != null)
                {
                    handler();
                }
                return;
            }

            base.OnKeyUp(e);
        }
    }
}
