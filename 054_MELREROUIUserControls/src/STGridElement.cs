/*
 * Exposes one row of an STGrid to UI Automation as a DataItem that supports the Value and
 * SelectionItem patterns. Name and Value come from the cell value supplied at construction. The
 * selection methods act on the grid's MainGridView by row handle. Every access to the grid goes
 * through the synchronous Control.Invoke, so calls that arrive on automation threads run on the
 * control's UI thread. Each selection change raises the matching automation event, but only while
 * a client is listening.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  public class STGridElement<TData> : IValueProvider, IRawElementProviderSimple, ISelectionItemProvider
  {
    /// <summary>
    /// Name and Value are derived from this object as it was passed in. They are not reread from
    /// the grid.
    /// </summary>
    private readonly object _cellValue;
    private readonly STGrid _grid;
    /// <summary>
    /// This DevExpress row handle identifies the row in MainGridView. It is used for every select,
    /// unselect and scroll call.
    /// </summary>
    private readonly int _rowHandle;


    public STGridElement(STGrid grid, int rowHandle, object cellValue)
    {
      Argument.NotNull(grid, "grid");

      _grid = grid;
      _rowHandle = rowHandle;
      _cellValue = cellValue;
    }


    protected STGrid Grid
    {
      get { return _grid; }
    }


    protected int RowHandle
    {
      get { return _rowHandle; }
    }


    /// <summary>
    /// This one object serves both the Value pattern and the SelectionItem pattern. Any other
    /// pattern id returns null, which UI Automation treats as unsupported.
    /// </summary>
    public virtual object GetPatternProvider(int patternId)
    {
      if (patternId == ValuePatternIdentifiers.Pattern.Id ||
        patternId == SelectionItemPatternIdentifiers.Pattern.Id)
      {
        return this;
      }
      return null;
    }


    public virtual object GetPropertyValue(int propertyId)
    {
      if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
      {
        return ControlType.DataItem.Id;
      }
      if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
      {
        string id = string.Empty;
        // The lambda writes to the captured local on the UI thread. Because Invoke waits for the
        // delegate to finish, id holds the grid name when it is returned.
        _grid.Invoke(new MethodInvoker(() => { id = _grid.Name; }));
        return id;
      }
      if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
      {
        // Name is null when the cell value is null, whereas Value falls back to an empty string.
        return _cellValue != null ? _cellValue.ToString() : null;
      }
      if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
      {
        return "STGridElement";
      }
      if (propertyId == AutomationElementIdentifiers.HasKeyboardFocusProperty.Id)
      {
        return false;
      }
      if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
      {
        var enabled = true;
        _grid.Invoke(new MethodInvoker(() => { enabled = _grid.Enabled; }));
        return enabled;
      }
      if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
      {
        var focusable = true;
        // The row reports itself as focusable only while the grid is both enabled and visible.
        _grid.Invoke(new MethodInvoker(() => { focusable = _grid.Enabled && _grid.Visible; }));
        return focusable;
      }
      return null;
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public IRawElementProviderSimple HostRawElementProvider
    {
      get
      {
        var handle = IntPtr.Zero;
        // The grid's window handle is read on the UI thread and then wrapped as the host provider,
        // which supplies the default properties of the hosting window.
        _grid.Invoke(new MethodInvoker(() => { handle = _grid.Handle; }));
        return AutomationInteropProvider.HostProviderFromHandle(handle);
      }
    }


    public ProviderOptions ProviderOptions
    {
      get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }


    public void AddToSelection()
    {
      _grid.Invoke(new MethodInvoker(() =>
        {
          // In multi-select mode the row joins the existing selection. Otherwise, focusing the row
          // replaces the single selection. Both branches scroll the row into view and raise the
          // selected and added-to-selection events.
          if (_grid.MainGridView.IsMultiSelect)
          {
            _grid.MainGridView.SelectRow(_rowHandle);
            _grid.MainGridView.MakeRowVisible(_rowHandle);
            RaiseAutomationSelectedEvent(this);
            RaiseAddToSelectionEvent(this);
          }
          else
          {
            _grid.MainGridView.FocusedRowHandle = _rowHandle;
            _grid.MainGridView.MakeRowVisible(_rowHandle);
            RaiseAutomationSelectedEvent(this);
            RaiseAddToSelectionEvent(this);
          }
        }));
    }


    public bool IsSelected
    {
      get
      {
        var selected = false;
        _grid.Invoke(new MethodInvoker(() => { selected = _grid.MainGridView.IsRowSelected(_rowHandle); }));
        return selected;
      }
    }


    public void RemoveFromSelection()
    {
      _grid.Invoke(new MethodInvoker(() =>
        {
          if (_grid.MainGridView.IsMultiSelect)
          {
            _grid.MainGridView.UnselectRow(_rowHandle);
            RaiseRemoveFromSelectionEvent(this);
          }
          else
          {
            // In single-select mode there is no per-row unselect here, so the whole selection is
            // cleared.
            _grid.MainGridView.ClearSelection();
            RaiseRemoveFromSelectionEvent(this);
          }
        }));
    }


    public void Select()
    {
      _grid.Invoke(new MethodInvoker(() =>
        {
          if (_grid.MainGridView.IsMultiSelect)
          {
            // Select replaces the selection: it clears the selection, reports the removal, and
            // then selects this row alone.
            _grid.MainGridView.ClearSelection();
            RaiseRemoveFromSelectionEvent(this);

            _grid.MainGridView.SelectRow(_rowHandle);
            _grid.MainGridView.MakeRowVisible(_rowHandle);
            RaiseAutomationSelectedEvent(this);
          }
          else
          {
            // This call runs inside the outer Invoke, so the nested Invoke in AddToSelection
            // executes directly on the UI thread that is already running.
            AddToSelection();
          }
        }));
    }


    public IRawElementProviderSimple SelectionContainer
    {
      get { return null; }
    }


    public virtual bool IsReadOnly
    {
      get { return true; }
    }


    public virtual void SetValue(string value)
    {
      // IsReadOnly is always true, so any attempt to set the value throws.
      throw new InvalidOperationException();
    }


    public virtual string Value
    {
      get { return _cellValue?.ToString() ?? string.Empty; }
    }


    private static void RaiseAddToSelectionEvent(IRawElementProviderSimple provider)
    {
      // Events are raised only when some automation client is listening, which avoids building
      // event arguments otherwise.
      if (AutomationInteropProvider.ClientsAreListening)
      {
        AutomationInteropProvider.RaiseAutomationEvent(
          SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent,
          provider,
          new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent));
      }
    }


    private static void RaiseAutomationSelectedEvent(IRawElementProviderSimple provider)
    {
      if (AutomationInteropProvider.ClientsAreListening)
      {
        AutomationInteropProvider.RaiseAutomationEvent(
          SelectionItemPatternIdentifiers.ElementSelectedEvent,
          provider,
          new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementSelectedEvent));
      }
    }


    private static void RaiseRemoveFromSelectionEvent(IRawElementProviderSimple provider)
    {
      if (AutomationInteropProvider.ClientsAreListening)
      {
        AutomationInteropProvider.RaiseAutomationEvent(
          SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent,
          provider,
          new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent));
      }
    }
  }
}
