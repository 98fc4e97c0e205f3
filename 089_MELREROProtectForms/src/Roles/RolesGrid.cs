/*
 * Exposes the roles grid to UI Automation as a grid, table and selection provider. Window messages
 * go first to the automation helper, and only those it leaves unhandled reach the base grid.
 * Counts, cell lookups and selection are read from the main grid view. Pattern support, property
 * values and provider options come from static peer helpers, with property values looked up under
 * the name "RolesGrid".
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.CatalogData;
using MELRERO.Protect.Forms.Properties;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using RowOrColumnMajor = System.Windows.Automation.RowOrColumnMajor;

namespace MELRERO.Protect.Forms.Roles;

public sealed class RolesGrid : STGrid, ISTGridProvider, ISelectionProvider, IRawElementProviderSimple, ITableProvider, IGridProvider
{
    protected override void WndProc(ref Message m)
    {
        // The helper's return value decides whether the base grid still processes the message, so
        // a true result keeps the message from the grid.
        if (!AutomationProvider.AutomationProviderWndProc(this, ref m)) base.WndProc(ref m);
    }

    int IGridProvider.ColumnCount => MainGridView.Columns.Count;

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
        // The indexes pass through the validation call before the Guid-keyed lookup of RoleItem
        // cells.
        this.ValidateGetItem(row, column);
        return FindElement<Guid, RoleItem>(row, column);
    }

    int IGridProvider.RowCount => MainGridView.RowCount;

    object IRawElementProviderSimple.GetPatternProvider(int patternId) => STGridProviderPeer.IsPatternProvider(patternId) ? this : (object)null;

    object IRawElementProviderSimple.GetPropertyValue(int propertyId) => STGridProviderPeer.GetPropertyValue("RolesGrid", propertyId);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            IntPtr hwnd = IntPtr.Zero;
            // Invoke runs the lambda on the control's owning thread and waits for it, so hwnd
            // holds the handle by the next line even when automation calls in from another thread.
            this.Invoke(new MethodInvoker(() => hwnd = Handle));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        List<IRawElementProviderSimple> selection = new List<IRawElementProviderSimple>();
        foreach (int row in MainGridView.GetSelectedRows())
        {
            // Rows that hold no RoleItem, such as group rows, are skipped.
            if (!(MainGridView.GetRow(row) is RoleItem item))
            {
                continue;
            }
            // Each element is named from the item's user and role joined by a colon, so user Ops
            // with role Reader gives "Ops:Reader".
            selection.Add(new STGridElement<RoleItem>(this, row, item.User + ":" + item.Role));
        }
        return selection.ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

    /// <summary>
    /// Only column headers are exposed; the row header list is the peer's empty set.
    /// </summary>
    public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;
}
