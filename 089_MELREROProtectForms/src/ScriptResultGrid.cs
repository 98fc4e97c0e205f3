using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   Result grid for CalmeRio results; modelled after <see cref="ResultSummaryGrid"/>.
  /// </summary>
  public sealed class ScriptResultGrid : STGrid, ISTGridProvider
  {
    /// <summary>
    ///   For defeating UI automation tools' internal caching.
    /// </summary>
    /// <param name="m">
    ///   The window message.
    /// </param>
    protected override void WndProc(ref Message m)
    {
      // The automation provider gets first chance at the message; only when it does not handle it
      // does normal window processing run.
      if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
      {
        base.WndProc(ref m);
      }
    }

    #region IGridProvider implementation

    /// <summary>
    /// Gets a UI Automation provider that represents the specified item.
    /// </summary>
    /// <param name="row">
    /// The ordinal number of the row of interest.
    /// </param>
    /// <param name="column">
    /// The ordinal number of the column of interest.
    /// </param>
    /// <returns>
    /// An System.Windows.Automation.Provider.IGridItemProvider that represents the specified item.
    /// </returns>
    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
      // Row and column are checked before lookup, so an out-of-range request is stopped here
      // rather than in the element search.
      this.ValidateGetItem(row, column);

      // Cells are resolved through the PowerShell result key and item types, so the grid rows must
      // hold PowerShellResultItem objects.
      return FindElement<PowerShellRunResultKey, PowerShellResultItem>(row, column);
    }

    /// <summary>
    /// Gets the total number of rows in the System.Windows.Automation.Provider.IGridProvider.
    /// </summary>
    /// <returns>
    /// The total number of rows in the System.Windows.Automation.Provider.IGridProvider.
    /// </returns>
    int IGridProvider.RowCount => this.MainGridView.RowCount;

    /// <summary>
    /// Gets the total number of columns in the System.Windows.Automation.Provider.IGridProvider.
    /// </summary>
    /// <returns>
    /// The total number of columns in the System.Windows.Automation.Provider.IGridProvider.
    /// </returns>
    int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

    #endregion

    #region IRawElementProviderSimple implementation
    /// <summary>
    /// Returns the object that supports a specific UI Automation control pattern.
    /// </summary>
    /// <param name="patternId">The identifier for the desired control pattern.</param>
    /// <returns>
    /// An object that supports the control pattern.
    /// </returns>
    object IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
      // Only the patterns the shared peer accepts are served, and this grid is the provider for
      // each of them; any other pattern gets null.
      if (!STGridProviderPeer.IsPatternProvider(patternId))
      {
        return null;
      }

      return this;
    }

    /// <summary>
    /// Gets a property value.
    /// </summary>
    /// <param name="propertyId">The property identifier.</param>
    /// <returns>
    /// An System.Object that contains the property value.
    /// </returns>
    object IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
      // The class name is passed so the shared peer can report properties that identify this grid.
      return STGridProviderPeer.GetPropertyValue(nameof(ScriptResultGrid), propertyId);
    }

    /// <summary>
    /// Gets the options that control how a provider behaves.
    /// </summary>
    /// <returns>
    /// One or more System.Windows.Automation.Provider.ProviderOptions that describe the provider.
    /// </returns>
    ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

    /// <summary>
    /// Gets the object that provides services for the element's host window. This property should only be used in exceptional cases.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
      get
      {
        IntPtr handle = IntPtr.Zero;
        // The handle is read through Invoke because automation clients call this from their own
        // threads and the handle must be read on the UI thread. Invoke blocks until the UI thread
        // runs the delegate.
        this.Invoke((MethodInvoker)(() => handle = this.Handle));
        return AutomationInteropProvider.HostProviderFromHandle(handle);
      }
    }
    #endregion

    #region ISelectionProvider implementation

    /// <summary>
    /// Gets a list of UI Automation providers that represent the selected items.
    /// </summary>
    /// <returns>
    /// A list of UI Automation providers that represent the selected items.
    /// </returns>
    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
      var selectedItems = new List<IRawElementProviderSimple>();
      foreach (int rowHandle in this.MainGridView.GetSelectedRows())
      {
        // A row that holds no PowerShellResultItem, such as a group row, is skipped.
        if (!(this.MainGridView.GetRow(rowHandle) is PowerShellResultItem resultKey))
        {
          continue;
        }
        // The element name joins target type and run date with a colon, for example "Machine:"
        // followed by the date text.
        selectedItems.Add(new STGridElement<PowerShellResultItem>(this, rowHandle, resultKey.TargetType + ":" + resultKey.RunDate));
      }

      // With no selected rows the result is an empty array, not null.
      return selectedItems.ToArray();
    }

    /// <summary>
    /// Gets a value indicating whether the object can have multiple selected child elements.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the object allows more than one selected item at a time; otherwise, <b>false</b>.
    /// </returns>
    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    /// <summary>
    /// Gets a value indicating whether the object requires at least one child item to be selected.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the object requires at least one child item to be selected; otherwise, <b>false</b>.
    /// </returns>
    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;
    #endregion

    #region ITableProvider implementation

    /// <summary>
    /// Returns the orientation of the data returned by System.Windows.Automation.Provider.IGridProvider.GetItem(System.Int32,System.Int32).
    /// </summary>
    public System.Windows.Automation.RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

    /// <summary>
    /// Gets a collection of UI Automation providers that represent all the row headers in a table.
    /// </summary>
    /// <returns>
    /// An array of UI Automation providers.
    /// </returns>
    public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

    /// <summary>
    /// Gets a collection of UI Automation providers that represent all the column headers in a table.
    /// </summary>
    /// <returns>
    /// An array of UI Automation providers.
    /// </returns>
    public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);
    #endregion
  }
}
