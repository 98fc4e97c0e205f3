using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    using System.ComponentModel;

    using MELRERO.UI.Controllers.Machines;

    /// <summary>
    /// The machine group details item grid.
    /// </summary>
    public sealed class MachineGroupDetailsItemGrid : STGrid, ISTGridProvider
    {
        /// <inheritdoc />
        protected override void WndProc(ref Message m)
        {
            // do this step first, to make sure that the STGridElement is accessible
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// The column count covers every column in MainGridView, and the row count is the view's
        /// RowCount.
        /// </summary>
        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before the element is looked up, so out-of-range indexes
            // are reported as an error instead of returning an element.
            this.ValidateGetItem(row, column);
            return this.FindElement<Guid, MachineGroupDetailsItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // This control is returned only for patterns the peer accepts; any other pattern gives
            // null.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(MachineGroupDetailsItemGrid), propertyId);
        }

        /// <summary>
        /// These attributes hide the member from the designer and IntelliSense.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Handle is read through Invoke so that automation calls from other threads get it
                // on the UI thread; Invoke blocks until the handle has been read.
                this.Invoke(
                    new MethodInvoker(
                        () =>
                        {
                            hwnd = this.Handle;
                        }));
                // Hosting on the window handle lets UI Automation combine this provider with the
                // default one of the window.
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var elements = new List<IRawElementProviderSimple>();
            // Row handles come from the selection, so each element is built from the row object at
            // that handle, and its Name is the element name.
            foreach (var rowHandle in this.MainGridView.GetSelectedRows())
            {
                // Rows that hold no MachineGroupDetailsItem, such as group rows, are skipped.
                if (!(this.MainGridView.GetRow(rowHandle) is MachineGroupDetailsItem item))
                {
                    continue;
                }
                elements.Add(new STGridElement<MachineGroupDetailsItem>(this, rowHandle, item.Name));
            }

            return elements.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        /// <summary>
        /// See https://msdn.microsoft.com/en-us/library/system.windows.automation.provider.itableprovider.getcolumnheaders(v=vs.110).aspx.
        /// </summary>
        /// <returns>
        /// An array of objects that implement <see cref="T:System.Windows.Automation.Provider.IRawElementProviderSimple" /> that
        /// represent the column header elements associated with the current control.
        /// </returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// See https://msdn.microsoft.com/en-us/library/system.windows.automation.provider.itableprovider.getrowheaders(v=vs.110).aspx.
        /// </summary>
        /// <returns>
        /// An array of objects that implement <see cref="T:System.Windows.Automation.Provider.IRawElementProviderSimple" /> that
        /// represent the row header elements associated with the current control.
        /// </returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid has no row headers, so this returns the peer's empty set.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets the primary direction of traversal.
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;
    }
}
