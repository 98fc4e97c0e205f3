/*
 * Exposes a grid of SnapshotMaintenanceTaskItem rows to UI Automation by implementing the grid,
 * table, selection and raw element provider interfaces. Each window message is first offered to
 * AutomationProvider, and only messages it does not handle reach the base grid. Most answers are
 * delegated to STGridProviderPeer. Row and column counts come from MainGridView, and cells and
 * selection are resolved as SnapshotMaintenanceTaskItem entities.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;

using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options;

public sealed class SnapshotMaintenanceTaskItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
{
    // see MSDN for custom controls
    // https://msdn.microsoft.com/en-us/library/ms747721(v=vs.110).aspx
    // Request to receive custom UI Automation client messages
    // https://msdn.microsoft.com/en-us/library/ms748018(v=vs.110).aspx

    protected override void WndProc(ref Message m)
    {
        // A true result means the automation layer handled the message, so the base grid does not
        // process it a second time.
        if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
        {
            base.WndProc(ref m);
        }
    }

    #region IGridProvider

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
        // The row and column are validated before the lookup. FindElement then resolves the cell
        // using string as its key type.
        ViewExtensions.ValidateGetItem(this, row, column);

        // Return the custom grid element at the specified location.

        return FindElement<string, SnapshotMaintenanceTaskItem>(row, column);
    }

    int IGridProvider.RowCount => MainGridView.RowCount;

    int IGridProvider.ColumnCount => MainGridView.Columns.Count;

    #endregion

    #region IRawElementProviderSimple


    object IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
        // Null tells automation clients the pattern is unsupported. For supported patterns the
        // grid itself is the provider, because it implements those interfaces.
        if (!STGridProviderPeer.IsPatternProvider(patternId))
        {
            return null;
        }

        return this;
    }


    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
        // The class name is passed as a fixed string for the peer to use when building property
        // values.
        return STGridProviderPeer.GetPropertyValue("SnapshotMaintenanceTaskItemGrid", propertyId);
    }


    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;


    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            var hwnd = IntPtr.Zero;

            // Invoke reads Handle on the control's owning thread even when an automation client
            // calls from another thread; the closure writes the result into hwnd.
            Invoke(new MethodInvoker(() => hwnd = Handle));

            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    #endregion

    #region ISelectionProvider


    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        return GetSelectionForAutomation<SnapshotMaintenanceTaskItem>("Server");
    }


    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;


    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    #endregion

    #region ITableProvider

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;


    public IRawElementProviderSimple[] GetRowHeaders()
    {
        // Rows carry no headers, so the peer's empty set is returned.
        return STGridProviderPeer.GetEmptyRowHeaders();
    }


    public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

    #endregion  
}
