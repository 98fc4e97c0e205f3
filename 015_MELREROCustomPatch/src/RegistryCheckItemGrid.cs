/*
 * Exposes a DevExpress grid of registry check items to UI Automation, so accessibility tools and
 * test clients can read rows, cells, column headers and the current selection. Window messages go
 * first to the automation handler and reach the base grid only when that call returns false. Cell
 * lookups, row and column counts and the selection come from the grid's main view. Pattern,
 * property, option and header answers are delegated to a shared peer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;

using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    public sealed class RegistryCheckItemGrid : STGrid, ISTGridProvider, IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            // The automation handler gets first claim on each message; passing a message it
            // handled on to the base grid as well would process it twice.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column follow the automation grid pattern, so they must stay within RowCount
            // and ColumnCount below.
            return FindElement<Guid, RegistryCheckItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells the automation client that this grid does not support the
            // requested pattern.
            return STGridProviderPeer.IsPatternProvider(patternId) ? this : null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed name passed here is what the peer uses to answer property queries for this
            // grid.
            return STGridProviderPeer.GetPropertyValue("RegistryCheckItemGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions { get { return STGridProviderPeer.ProviderOptions; } }

        //This property describes the IRawElementProviderSimple association with the
        //host window.
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Handle must be read on the thread that owns the control. Invoke runs the lambda
                // there and blocks until it finishes, so hwnd is set before HostProviderFromHandle
                // uses it.
                var hwnd = IntPtr.Zero;

                //We are invoking this method on the user interface thread.
                Invoke(new MethodInvoker(() => { hwnd = Handle; }));

                //Get the element from the window handle.
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var elements = new List<IRawElementProviderSimple>();

            // Selected rows that hold no RegistryCheckItem, such as group rows, are skipped.
            foreach (var rowHandle in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(rowHandle) is RegistryCheckItem item))
                {
                    continue;
                }
                // Each element is named from key and data joined by a colon, so key "A" with data
                // "B" gives "A:B".
                elements.Add(
                    new STGridElement<RegistryCheckItem>(this, rowHandle, item.Key + ":" + item.Data));
            }

            return elements.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple { get { return STGridProviderPeer.CanSelectMultiple; } }

        bool ISelectionProvider.IsSelectionRequired { get { return STGridProviderPeer.IsSelectionRequired; } }

        /// <summary>
        /// Row or column order, the row headers and the column headers are all supplied by the
        /// shared peer, not by this grid.
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor { get { return STGridProviderPeer.RowOrColumnMajor; } }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }
    }
}
