/*
 * Exposes the cloud console grid to UI Automation as a table, grid and selection provider. Most
 * answers are delegated to STGridProviderPeer, and row data is read from MainGridView. Window
 * messages go to the automation handler first and reach the base grid only when it does not handle
 * them. Cells are resolved by row and column through FindElement with Guid as the key type, and
 * selected rows become elements named by console name.
 */
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Configuration;
using System.Collections.Generic;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class CloudConsoleItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked by ValidateGetItem first, so invalid indexes are rejected
            // before FindElement is reached.
            this.ValidateGetItem(row, column);
            return FindElement<System.Guid, CloudConsoleItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get
            {
                return MainGridView.RowCount;
            }
        }

        int IGridProvider.ColumnCount
        {
            get
            {
                return MainGridView.Columns.Count;
            }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // A pattern the peer does not recognise yields null, which tells UI Automation it is
            // unsupported. Each recognised pattern is served by this control itself.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The peer answers every property, given this grid's name as a fixed string.
            return STGridProviderPeer.GetPropertyValue("CloudConsoleItemGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get
            {
                return STGridProviderPeer.ProviderOptions;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Control.Invoke runs the delegate on the thread that owns the control and waits
                // for it, so the handle is read there even when UI Automation calls in from
                // another thread. hwnd carries the result out of the delegate.
                var hwnd = System.IntPtr.Zero;
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    hwnd = Handle;
                }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var items = new List<IRawElementProviderSimple>();
            // Selected row handles map to elements named by console name; a row that is not a
            // CloudConsoleItem, such as a group row, is skipped.
            foreach (var row in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(row) is CloudConsoleItem cloudConsoleItem))
                {
                    continue;
                }
                items.Add(new STGridElement<CloudConsoleItem>(this, row, cloudConsoleItem.ConsoleName));
            }
            return items.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get
            {
                return STGridProviderPeer.IsSelectionRequired;
            }
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return STGridProviderPeer.RowOrColumnMajor;
            }
        }

        /// <summary>
        /// Gets a collection of UI Automation providers that represents all the row headers in a table.
        /// </summary>
        /// <returns>A collection of UI Automation providers.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets a collection of UI Automation providers that represents all the column headers in a table.
        /// </summary>
        /// <returns>A collection of UI Automation providers.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            // Column headers are built by the peer from this grid instance.
            return STGridProviderPeer.GetColumnHeaders(this);
        }
    }
}
