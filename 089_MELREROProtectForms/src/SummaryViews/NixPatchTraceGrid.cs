/*
 * Grid for Linux patch trace rows that presents itself to UI Automation as a grid and selection
 * provider. Window messages go to the automation helper first and reach the base grid only when
 * the helper does not handle them. Counts, items and selection come from the main grid view, while
 * fixed options, properties and column headers come from the shared peer helper.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using MELRERO.Data.Protect.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
  public sealed class NixPatchTraceGrid : STGrid, ISTGridProvider
  {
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
      // Row and column go through ValidateGetItem before the element is looked up by the trace's
      // long key.
      this.ValidateGetItem(row, column);

      return this.FindElement<long, NixPatchTraceItem>(row, column);
    }

    int IGridProvider.RowCount
      => MainGridView.RowCount;

    /// <summary>
    /// Returns itself only for patterns the peer recognizes; null tells UI Automation that the
    /// pattern is unsupported.
    /// </summary>
    object IRawElementProviderSimple.GetPatternProvider(int patternId)
      => STGridProviderPeer.IsPatternProvider(patternId) ? this : null;

    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
      => STGridProviderPeer.GetPropertyValue(nameof(NixPatchTraceGrid), propertyId);

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
      get
      {
        var hwnd = IntPtr.Zero;

        // Invoke runs synchronously on the control's thread, so the captured local holds the
        // handle before it is used, even when an automation client calls from another thread.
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
      var selection = MainGridView.GetSelectedRows();

      // Selected rows whose object is not a NixPatchTraceItem are skipped. Each remaining row
      // becomes an element named after the trace's Name.
      return selection.Where(row => MainGridView.GetRow(row) is NixPatchTraceItem)
                      .Select(row => (row, NixPatchTraceItem: (NixPatchTraceItem) MainGridView.GetRow(row)))
                      .Select(t => new STGridElement<NixPatchTraceItem>(this, t.row, t.NixPatchTraceItem.Name)).Cast<IRawElementProviderSimple>()
                      .ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired
      => STGridProviderPeer.IsSelectionRequired;

    public IRawElementProviderSimple[] GetColumnHeaders()
      => STGridProviderPeer.GetColumnHeaders(this);

    /// <summary>
    /// Row headers are always empty; only columns carry headers.
    /// </summary>
    public IRawElementProviderSimple[] GetRowHeaders()
      => STGridProviderPeer.GetEmptyRowHeaders();

    public RowOrColumnMajor RowOrColumnMajor
      => STGridProviderPeer.RowOrColumnMajor;

    #endregion
  }
}
