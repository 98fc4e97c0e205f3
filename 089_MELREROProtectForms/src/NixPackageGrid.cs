/*
 * Exposes the Nix package grid to UI Automation as a table, grid and selection provider, in the
 * same shape as ManagedMachineDetailsItemGrid. Window messages reach AutomationProvider before the
 * base control, and counts come from MainGridView. Patterns, properties, options and headers are
 * delegated to STGridProviderPeer. The selection is rebuilt on every call from the selected rows
 * that hold PackageItem values.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using AutomationRowOrColumnMajor = System.Windows.Automation.RowOrColumnMajor;

using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public sealed class NixPackageGrid : STGrid, ISTGridProvider, ITableProvider
    {
        #region message handling

        protected override void WndProc(ref Message m)
        {
            // The base WndProc runs only when the automation handler returns false, so messages it
            // consumes never reach the grid's default handling.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region ITableProvider
        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);

            // The lookup is typed with string and PackageItem, the row type this grid's selection
            // also expects; ValidateGetItem is called on the same arguments first.
            return this.FindElement<string, PackageItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Null signals an unsupported pattern; for any id the peer accepts, the grid itself is
            // returned because it implements those pattern interfaces.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
                return null;

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue("NixPackageGrid", propertyId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var handle = IntPtr.Zero;

                // Handle is read inside Invoke, which runs on the UI thread and waits, so the
                // captured value is set before HostProviderFromHandle uses it.
                Invoke(new MethodInvoker(() => { handle = this.Handle; }));

                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selection = new System.Collections.Generic.List<IRawElementProviderSimple>();

            foreach (var iRow in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(iRow) is PackageItem row))
                {
                    continue;
                }

                // Selected packages are named by their automation format rather than a single
                // field; rows that hold no PackageItem, such as group rows, are skipped above.
                selection.Add(new STGridElement<PackageItem>(this, iRow, row.ToAutomationFormat()));
            }

            // An empty array is returned when nothing is selected or when no selected row holds a
            // PackageItem.
            return selection.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public AutomationRowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }
        #endregion
    }
}
