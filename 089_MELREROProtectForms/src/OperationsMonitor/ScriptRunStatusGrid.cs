/*
 * Adds UI Automation support to a grid of ScriptRunStatusItem rows, following the same pattern as
 * the hypervisor grid. Window messages go to AutomationProvider first, and cell, count, pattern,
 * property and header queries use this grid's view and STGridProviderPeer. Selection is built by
 * the shared STGrid helper, keyed on the machine-name field.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor;

using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

public sealed class ScriptRunStatusGrid : STGrid, ISTGridProvider
{
    protected override void WndProc(ref Message m)
    {
        // Messages the automation helper does not handle fall through to the base grid, so normal
        // painting and input keep working.
        if (!AutomationProvider.AutomationProviderWndProc<ScriptRunStatusGrid>(this, ref m))
        {
            base.WndProc(ref m);
        }
    }

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
        // Row and column are checked before the element is looked up by the item's Guid key.
        this.ValidateGetItem(row, column);
        return this.FindElement<Guid, ScriptRunStatusItem>(row, column);
    }

    int IGridProvider.RowCount
    {
        get
        {
            return base.MainGridView.RowCount;
        }
    }

    int IGridProvider.ColumnCount
    {
        get
        {
            return base.MainGridView.Columns.Count;
        }
    }

    object IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
        // Returns the grid itself for patterns the peer supports, so one object answers grid and
        // selection queries.
        if (!STGridProviderPeer.IsPatternProvider(patternId))
        {
            return null;
        }

        return this;
    }

    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
        return STGridProviderPeer.GetPropertyValue(nameof(ScriptRunStatusGrid), propertyId);
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            IntPtr hwnd = IntPtr.Zero;
            // The handle is read on the control's own thread through Invoke, because automation
            // requests can arrive on a worker thread.
            this.Invoke((MethodInvoker)(() => { hwnd = Handle; }));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        // "MachineName" matches the field name the view assigns to its machine column, so selected
        // elements are identified by machine.
        return this.GetSelectionForAutomation<ScriptRunStatusItem>("MachineName");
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
