/*
 * Adds UI Automation support to a grid of HypervisorStatusItem rows so that screen readers and
 * test tools can read its cells, columns and selection. Window messages go to the shared
 * AutomationProvider helper first, and that helper reaches the grid through the
 * IRawElementProviderSimple, IGridProvider and ISelectionProvider members here. Pattern, property,
 * option and header answers come from STGridProviderPeer. Row and column counts are read live from
 * MainGridView.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.UserControls;

public sealed class HypervisorStatusItemGrid : STGrid, ISTGridProvider
{
    protected override void WndProc(ref Message m)
    {
        // The automation helper gets the first look at each message; only messages it reports as
        // unhandled reach the normal grid processing.
        if (!AutomationProvider.AutomationProviderWndProc<HypervisorStatusItemGrid>(this, ref m))
        {
            base.WndProc(ref m);
        }
    }

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
        // Validation runs before the lookup, so out-of-range coordinates are rejected before any
        // row data is read.
        this.ValidateGetItem(row, column);
        return this.FindElement<Guid, HypervisorStatusItem>(row, column);
    }

    int IGridProvider.RowCount
    {
        get
        {
            return this.MainGridView.RowCount;
        }
    }

    int IGridProvider.ColumnCount
    {
        get
        {
            return this.MainGridView.Columns.Count;
        }
    }

    object IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
        // This one object serves every pattern the peer accepts; any other pattern id yields null.
        if (!STGridProviderPeer.IsPatternProvider(patternId))
        {
            return null;
        }

        return this;
    }

    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
        return STGridProviderPeer.GetPropertyValue(nameof(HypervisorStatusItemGrid), propertyId);
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            var hwnd = IntPtr.Zero;
            // Invoke runs the read on the thread that owns the control, because automation clients
            // can call this getter from another thread.
            this.Invoke((MethodInvoker)(() => hwnd = this.Handle));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        var selection = new List<IRawElementProviderSimple>();
        foreach (int row in this.MainGridView.GetSelectedRows())
        {
            // Rows whose data is not a HypervisorStatusItem, such as rows with no data object, are
            // skipped rather than added to the selection.
            if (!(this.MainGridView.GetRow(row) is HypervisorStatusItem item))
            {
                continue;
            }
            // The element name joins host and status with a colon, so host "hv01" with status
            // "Online" is exposed as "hv01:Online".
            selection.Add(new STGridElement<HypervisorStatusItem>(this, row, item.HostName + ":" + item.Status));
        }

        return selection.ToArray();
    }

    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

    public IRawElementProviderSimple[] GetRowHeaders()
    {
        return STGridProviderPeer.GetEmptyRowHeaders();
    }

    public IRawElementProviderSimple[] GetColumnHeaders()
    {
        return STGridProviderPeer.GetColumnHeaders(this);
    }

}
