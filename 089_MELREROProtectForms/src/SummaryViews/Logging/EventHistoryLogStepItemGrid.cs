/*
 * A grid for event-history step items that also serves as a UI Automation provider.
 * CustomColumnSort orders the Step column by each item's StepSortable key. CustomDrawCell draws
 * Status cells with an image from StatusValue and draws Step cells from their text. Group rows get
 * a status image only when grouped by Status. WndProc gives automation handling the first chance
 * at each window message. Most provider members delegate to STGridProviderPeer, while row and
 * column counts and the selection come from the main grid view.
 */
namespace MELRERO.Protect.Forms.SummaryViews.Logging;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;
using Message = System.Windows.Forms.Message;

/// <summary>
///  Grid for event history log steps.
///  Supports accessibility.
/// </summary>
public sealed class EventHistoryLogStepItemGrid : STGrid, ISTGridProvider
{
    public static void CustomColumnSort(CustomColumnSortEventArgs e)
    {
        Argument.NotNull(e);

        // The field name is matched case-insensitively, and only Step is handled; for other
        // columns Handled stays false, so the grid's default sort applies.
        if (string.Equals(e.Column.FieldName, "Step", StringComparison.OrdinalIgnoreCase))
        {
            // Both casts assume every row is an EventHistoryLogStepItem, and any other row type
            // throws InvalidCastException.
            var item1 = (EventHistoryLogStepItem)e.RowObject1;
            var item2 = (EventHistoryLogStepItem)e.RowObject2;

            // The order follows StepSortable, not the displayed Step text, so two steps sort by
            // their keys even when their text would sort differently.
            e.Result = item1.StepSortable.CompareTo(item2.StepSortable);

            e.Handled = true;
        }
    }

    public void CustomDrawCell(RowCellCustomDrawEventArgs e)
    {
        Argument.NotNull(e);

        if (string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase))
        {
            EventHistoryLogStepItem item = this.MainGridView.GetItem<EventHistoryLogStepItem>(e);
            STGridView.DrawCell(item.Status, e, item.StatusValue.ToImage());
        }
        else if (string.Equals(e.Column.FieldName, "Step", StringComparison.OrdinalIgnoreCase))
        {
            EventHistoryLogStepItem item = this.MainGridView.GetItem<EventHistoryLogStepItem>(e);

            // The cell is drawn from item.Step first, and CellValue is then replaced with the sort
            // key, so the drawn text is unaffected.
            STGridView.DrawCell(item.Step, e, null);
            e.CellValue = item.StepSortable;
        }
    }

    public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
    {
        Argument.NotNull(e);

        // GetImage yields an image only for rows grouped by Status, and null otherwise.
        STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, this.MainGridView, this.GetImage(e.Info as GridGroupRowInfo));
    }

    protected override void WndProc(ref Message m)
    {
        // When the automation handler reports that it handled the message, base.WndProc is skipped
        // for that message.
        if (!this.AutomationProviderWndProc(ref m))
        {
            base.WndProc(ref m);
        }
    }

    #region IGridProvider Members

    int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

    IRawElementProviderSimple IGridProvider.GetItem(
        int row,
        int column)
    {
        // Row and column are validated before the element lookup.
        this.ValidateGetItem(row, column);
        return this.FindElement<int, EventHistoryLogStepItem>(row, column);
    }

    int IGridProvider.RowCount => this.MainGridView.RowCount;

    #endregion

    #region IRawElementProviderSimple Members

    object? IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
        // The grid itself implements the patterns it reports, so it returns itself for any
        // supported pattern and null for the rest.
        return STGridProviderPeer.IsPatternProvider(patternId)
            ? this
            : null;
    }

    object? IRawElementProviderSimple.GetPropertyValue(int propertyId)
        => STGridProviderPeer.GetPropertyValue(nameof(EventHistoryLogStepItemGrid), propertyId);

    /// <inheritdoc />
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            // Handle is read through Invoke so the read runs on the control's thread; Invoke
            // blocks until the delegate has run, so hwnd is set before it is used.
            nint hwnd = IntPtr.Zero;
            this.Invoke(new MethodInvoker(() => { hwnd = this.Handle; }));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    #endregion

    #region ISelectionProvider Members

    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        List<IRawElementProviderSimple> items = [];

        // Selected handles whose row is not a step item are skipped, so the returned array can be
        // shorter than the selection.
        foreach (var handle in this.MainGridView.GetSelectedRows())
        {
            if (!(this.MainGridView.GetRow(handle) is EventHistoryLogStepItem item))
            {
                continue;
            }
            // The element name is Status followed directly by Name, with no separator.
            items.Add(new STGridElement<EventHistoryLogStepItem>(this, handle, item.Status + item.Name));
        }

        return items.ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    #endregion

    #region ISTGridProvider Members

    public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

    public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

    #endregion

    private SvgImage? GetImage(GridGroupRowInfo e)
    {
        return string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase)
            ? this.MainGridView.GetItem<EventHistoryLogStepItem>(e).StatusValue.ToImage()
            : null;
    }
}
