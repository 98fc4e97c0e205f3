/*
 * Exposes one grid row to UI Automation as a data item that supports the Value and SelectionItem
 * patterns. STGrid creates instances in FindElement and GetSelectionForAutomation, passing a
 * DevExpress row handle and a cell value read at that moment. Selection methods and state reads
 * run on the grid's owning thread through Invoke. They act on the main GridView's selection or
 * focus, and the selection methods then raise the matching automation events.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;



namespace AM.Controls
{
    /// <summary>
    /// Клетка таблицы, которая может быть возвращена
    /// </summary>
    public sealed class STGridElement<TData> : IValueProvider, IRawElementProviderSimple, ISelectionItemProvider
    {
        #region

        /// <summary>
        /// All three are fixed at construction. _rowHandle is a GridView row handle, not a visible
        /// index; FindElement converts the index with GetVisibleRowHandle. _cellValue is a
        /// snapshot, so Value does not follow later edits to the cell.
        /// </summary>
        private readonly STGrid _grid;
        private readonly int _rowHandle;
        private readonly object _cellValue;

        #endregion

        public STGridElement(STGrid grid, int rowHandle, object cellValue)
        {
            _grid = grid;
            _rowHandle = rowHandle;
            _cellValue = cellValue;
        }

        #region ISelectionItemProvider Members

        /// <summary> 
        /// Add the item to the container's selection. 
        /// </summary> 
        public void AddToSelection()
        {
            // Automation calls can arrive on a thread other than the grid's. Invoke runs the
            // delegate on the grid's owning thread and blocks until it finishes.
            _grid.Invoke(new MethodInvoker(() =>
            {
                //Если можно выделить несколько элементов
                if (_grid.MainGridView.IsMultiSelect == true)
                {
                    // Multi-select adds this row to the existing selection and scrolls it into
                    // view, then raises both the selected and added-to-selection events.
                    _grid.MainGridView.SelectRow(_rowHandle);
                    _grid.MainGridView.MakeRowVisible(_rowHandle);
                    RaiseAutomationSelectedEvent(this);
                    RaiseAddToSelectionEvent(this);
                }
                //Иначе переводим фокус на строку
                else
                {
                    // Single-select moves focus to the row instead of changing a selection set.
                    // The same two events are raised as in the multi-select branch.
                    _grid.MainGridView.FocusedRowHandle = _rowHandle;
                    _grid.MainGridView.MakeRowVisible(_rowHandle);
                    RaiseAutomationSelectedEvent(this);
                    RaiseAddToSelectionEvent(this);
                }
            }));
        }

        /// <summary> 
        /// Whether the UI item is selected as part of any containers multiple selection. 
        /// </summary> 
        public bool IsSelected
        {
            get
            {
                var result = false;
                // Invoke is synchronous, so result has been set by the time it is returned.
                _grid.Invoke(new MethodInvoker(() => result = _grid.MainGridView.IsRowSelected(_rowHandle)));
                return result;
            }
        }

        /// <summary> 
        /// Remove the item from the container's multiple selection. 
        /// </summary> 
        void ISelectionItemProvider.RemoveFromSelection()
        {
            _grid.Invoke(new MethodInvoker(() =>
            {
                // In multi-select mode only this row is unselected. Otherwise the whole selection
                // is cleared.
                if (_grid.MainGridView.IsMultiSelect == true)
                {
                    _grid.MainGridView.UnselectRow(_rowHandle);
                    RaiseRemoveFromSelectionEvent(this);
                }
                else
                {
                    _grid.MainGridView.ClearSelection();
                    // The removed event is raised for this element alone, even when ClearSelection
                    // also dropped other rows.
                    RaiseRemoveFromSelectionEvent(this);
                }
            }));
        }

        /// <summary> 
        /// Deselect any selected items and then select the current element. 
        /// </summary> 
        public void Select()
        {
            _grid.Invoke(new MethodInvoker(() =>
            {
                if (_grid.MainGridView.IsMultiSelect == true)
                {
                    // Select replaces the selection. Other rows are cleared, but the removed event
                    // is raised only for this element before the row is selected and shown.
                    _grid.MainGridView.ClearSelection();
                    RaiseRemoveFromSelectionEvent(this);

                    _grid.MainGridView.SelectRow(_rowHandle);
                    _grid.MainGridView.MakeRowVisible(_rowHandle);
                    RaiseAutomationSelectedEvent(this);
                }
                else
                {
                    // This call runs on the grid's own thread. Control.Invoke there executes the
                    // nested delegate directly instead of queuing it.
                    this.AddToSelection();
                }
            }));
        }

        /// <summary> 
        /// The containing grid UI item. 
        /// </summary> 
        public IRawElementProviderSimple SelectionContainer
        {
            get { return null; }
        }


        #endregion

        #region IValueProvider implementation

        /// <summary>
        /// Только для чтения ли можно написать текст
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // Cells are never editable through automation.
                return true;
            }
        }

        /// <summary>
        /// Установить значение
        /// </summary>
        /// <param name="value">Значение</param>
        public void SetValue(string value)
        {
            // Because IsReadOnly is true, every call throws, whatever the value.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Текущее свойство
        /// </summary>
        public string Value
        {
            get
            {
                // A null cell reads as an empty string; otherwise ToString is used, so an int 42
                // gives "42".
                return _cellValue == null ? string.Empty : _cellValue.ToString();
            }
        }

        #endregion

        #region events

        private static void RaiseAddToSelectionEvent(IRawElementProviderSimple provider)
        {
            // When no automation client is listening, no event args are built and nothing is
            // raised.
            if (AutomationInteropProvider.ClientsAreListening)
            {
                AutomationInteropProvider.RaiseAutomationEvent
                (
                    SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent,
                    provider,
                    new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent)
                );
            }
        }

        private static void RaiseAutomationSelectedEvent(IRawElementProviderSimple provider)
        {
            if (AutomationInteropProvider.ClientsAreListening)
            {
                AutomationInteropProvider.RaiseAutomationEvent
                (
                    SelectionItemPatternIdentifiers.ElementSelectedEvent,
                    provider,
                    new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementSelectedEvent)
                );
            }
        }

        private static void RaiseRemoveFromSelectionEvent(IRawElementProviderSimple provider)
        {
            if (AutomationInteropProvider.ClientsAreListening)
            {
                AutomationInteropProvider.RaiseAutomationEvent
                (
                    SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent,
                    provider,
                    new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent)
                );
            }
        }

        #endregion events

        #region IRawElementProviderSimple

        public object GetPatternProvider(int patternId)
        {
            // One object serves both supported patterns. Any other pattern id returns null, which
            // reports it as unsupported.
            if (patternId == ValuePatternIdentifiers.Pattern.Id ||
                patternId == SelectionItemPatternIdentifiers.Pattern.Id)
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// Answers only the listed properties. A null return for any other id makes UI Automation
        /// use the default or the host window's value.
        /// </summary>
        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                return ControlType.DataItem.Id;

            if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
            {
                var name = string.Empty;
                // AutomationId is the grid's Name, so every element from the same grid reports the
                // same id.
                _grid.Invoke(new MethodInvoker(() => name = _grid.Name));
                return name;
            }

            // The string from Value is returned as Name.
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
                return Value;

            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return "STGridElement";

            // Elements never report keyboard focus, even for the focused row.
            if (propertyId == AutomationElementIdentifiers.HasKeyboardFocusProperty.Id)
                return false;

            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                var enabled = true;
                _grid.Invoke(new MethodInvoker(() => enabled = _grid.Enabled));
                return enabled;
            }

            if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
            {
                var enabled = true;
                // Focusable only when the grid is both enabled and visible. A hidden but enabled
                // grid reports false here but true for IsEnabled.
                _grid.Invoke(new MethodInvoker(() => enabled = _grid.Enabled && _grid.Visible));
                return enabled;
            }

            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // The window handle is read on the owning thread. HostProviderFromHandle then
                // supplies the provider for the grid's window, so UI Automation can place the
                // element relative to it.
                _grid.Invoke(new MethodInvoker(() => hwnd = _grid.Handle));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        public ProviderOptions ProviderOptions
        {
            // Uses the same flags as STGridProviderPeer.ProviderOptions: a server-side provider
            // called under COM threading rules.
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }

        #endregion
    }
}
