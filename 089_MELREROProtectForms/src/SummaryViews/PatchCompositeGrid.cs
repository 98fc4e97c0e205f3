/*
 * Grid of Windows patch composites with custom sorting, custom cell and group-row drawing, and the
 * same UI Automation grid and selection surface as the other grids. The public Custom methods take
 * DevExpress event arguments and act only on the file-size, vendor-severity and downloaded
 * columns, leaving all other columns to default behaviour. Automation queries read counts, rows
 * and selection from the main grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using MELRERO.Core;
using MELRERO.BusinessObjects.Patch;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace MELRERO.Protect.Forms.SummaryViews
{
  public sealed class PatchCompositeGrid : STGrid, ISTGridProvider
  {
    public void CustomColumnSort(CustomColumnSortEventArgs e)
    {
      Argument.NotNull(e, nameof(e));

      // Only the FileSizeLabel column is handled, matched by field name without regard to case.
      // For any other column, Handled stays unset and the grid's own sort applies.
      if (!String.Equals(e.Column.FieldName, nameof(PatchComposite.FileSizeLabel), StringComparison.OrdinalIgnoreCase))
      {
        return;
      }

      // Setting Handled makes the grid use the CompareFileSize result instead of its own
      // comparison of the column values.
      e.Handled = true;

      e.Result = MainGridView.CompareFileSize(e);
    }

    public void CustomDrawCell(RowCellCustomDrawEventArgs e)
    {
      Argument.NotNull(e, nameof(e));

      // Columns other than VendorSeverity and Downloaded fall through untouched and are left to
      // default drawing.
      switch (e.Column.FieldName)
      {
        case nameof(PatchBase.VendorSeverity):
          DrawVendorSeverity(e);
          break;
        case nameof(PatchBase.Downloaded):
          DrawDownloaded(e);
          break;
      }
    }

    public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
    {
      Argument.NotNull(e, nameof(e));

      // The icon drawn on a group row depends on the grouped column, chosen by GetImage.
      STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(
        e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
    }

    protected override void WndProc(ref Message m)
    {
      if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
      {
        base.WndProc(ref m);
      }
    }

    #region ISTGridProvider

    int IGridProvider.ColumnCount
      => MainGridView.Columns.Count;

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
      this.ValidateGetItem(row, column);

      // Elements are looked up by PatchCompositeKey, the same key type used by the filter set.
      return this.FindElement<PatchCompositeKey, PatchComposite>(row, column);
    }

    int IGridProvider.RowCount
      => MainGridView.RowCount;

    object IRawElementProviderSimple.GetPatternProvider(int patternId)
      => STGridProviderPeer.IsPatternProvider(patternId) ? this : null;

    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
      => STGridProviderPeer.GetPropertyValue(nameof(PatchCompositeGrid), propertyId);

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
      get
      {
        var hwnd = IntPtr.Zero;

        // Invoke runs synchronously on the control's thread, so hwnd is assigned before
        // HostProviderFromHandle reads it.
        Invoke((MethodInvoker) (() => { hwnd = Handle; }));

        return AutomationInteropProvider.HostProviderFromHandle(hwnd);
      }
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions
      => STGridProviderPeer.ProviderOptions;

    bool ISelectionProvider.CanSelectMultiple
      => STGridProviderPeer.CanSelectMultiple;

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
      var selection = new List<IRawElementProviderSimple>();

      foreach (var row in MainGridView.GetSelectedRows())
      {
        // Rows whose object is not a PatchComposite are skipped.
        if (!(MainGridView.GetRow(row) is PatchComposite item))
        {
          continue;
        }

        // Each element is named BulletinId:KB; for example, bulletin B1 with KB 100 gives
        // "B1:100".
        selection.Add(new STGridElement<PatchComposite>(this, row, $"{item.BulletinId}:{item.KB}"));
      }

      return selection.ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired
      => STGridProviderPeer.IsSelectionRequired;

    public IRawElementProviderSimple[] GetColumnHeaders()
      => STGridProviderPeer.GetColumnHeaders(this);

    public IRawElementProviderSimple[] GetRowHeaders()
      => STGridProviderPeer.GetEmptyRowHeaders();

    public RowOrColumnMajor RowOrColumnMajor
      => STGridProviderPeer.RowOrColumnMajor;

    #endregion

    /// <summary>
    /// Draws the Downloaded value together with the image the item maps it to.
    /// </summary>
    private void DrawDownloaded(RowCellCustomDrawEventArgs e)
    {
      var item = GetItem<PatchComposite>(e);

      STGridView.DrawCell(item.Downloaded, e, item.ToDownloadedImage());
    }

    /// <summary>
    /// Draws the severity text with an image derived from the numeric severity value, not from the
    /// text.
    /// </summary>
    private void DrawVendorSeverity(RowCellCustomDrawEventArgs e)
    {
      var item = GetItem<PatchComposite>(e);

      STGridView.DrawCell(item.VendorSeverity, e, item.VendorSeverityValue.ToImage());
    }

    /// <summary>
    /// Takes the image from the item that GetItem resolves for the group row. Any grouped column
    /// besides severity and downloaded gets null, meaning no icon.
    /// </summary>
    private DevExpress.Utils.Svg.SvgImage GetImage(GridGroupRowInfo e)
    {
      switch (e.Column.FieldName)
      {
        case nameof(PatchBase.VendorSeverity):
          return GetItem<PatchComposite>(e).VendorSeverityValue.ToImage();
        case nameof(PatchBase.Downloaded):
          return GetItem<PatchComposite>(e).ToDownloadedImage();
        default:
          return null;
      }
    }
  }
}
