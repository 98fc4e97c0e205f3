/*
 * Exposes a patch grid to UI Automation, answering grid, selection and table queries about its
 * rows of PatchItem objects. Window messages first pass through AutomationProvider so automation
 * requests reach the control. Most answers (patterns, properties, options, headers, ordering) come
 * from STGridProviderPeer. Only cell lookup and the selection list read the main grid view
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
  public sealed class NixPatchGrid : STGrid, ISTGridProvider
  {
    protected override void WndProc(ref Message m)
    {
      // Base message handling runs only when the automation handler returns false for the message.
      if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
        base.WndProc(ref m);
    }

    int IGridProvider.ColumnCount => MainGridView.Columns.Count;

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
      // The indices are checked before FindElement looks up the cell.
      this.ValidateGetItem(row, column);
      return FindElement<Guid, PatchItem>(row, column);
    }

    int IGridProvider.RowCount => MainGridView.RowCount;

    object IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
      // The grid itself serves as the provider for patterns the peer accepts; null tells UI
      // Automation the pattern is unsupported.
      return !STGridProviderPeer.IsPatternProvider(patternId) ? null : this;
    }

    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
      return STGridProviderPeer.GetPropertyValue(nameof(NixPatchGrid), propertyId);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
      get
      {
        IntPtr hwnd = IntPtr.Zero;
        // Invoke runs the Handle read on the thread that owns the control and waits for it, so
        // hwnd is set before it is used.
        this.Invoke(new MethodInvoker(() => hwnd = Handle));
        return AutomationInteropProvider.HostProviderFromHandle(hwnd);
      }
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
      var list = new List<IRawElementProviderSimple>();
      foreach (int selectedRowHandle in MainGridView.GetSelectedRows())
      {
        // Rows whose data is not a PatchItem are skipped, so the result can be shorter than the
        // selection.
        if (!(MainGridView.GetRow(selectedRowHandle) is PatchItem row))
        {
          continue;
        }
        list.Add(new STGridElement<PatchItem>(this, selectedRowHandle, row.ToAutomationFormat()));
      }
      return list.ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    public IRawElementProviderSimple[] GetColumnHeaders()
    {
      return STGridProviderPeer.GetColumnHeaders(this);
    }

    /// <summary>
    /// The grid reports no row headers.
    /// </summary>
    public IRawElementProviderSimple[] GetRowHeaders() { return STGridProviderPeer.GetEmptyRowHeaders(); }

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;
  }
}
