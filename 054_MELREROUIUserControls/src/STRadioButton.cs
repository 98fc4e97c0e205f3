using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A radio button control.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STRadioButton : DevExpress.XtraEditors.CheckEdit, IRawElementProviderSimple, ISelectionItemProvider
    {
        /// <summary>
        /// Captured once at construction so later overrides skip runtime-only setup consistently,
        /// even if the designer state is queried again after the control is hosted.
        /// </summary>
        private readonly bool _designMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="STRadioButton"/> class.
        /// </summary>
        public STRadioButton()
        {
            _designMode = ControlExtensions.IsActuallyDesignMode();
            this.AutoSizeInLayoutControl = true;
            base.AccessibleRole = AccessibleRole.CheckButton;
            BorderStyle = BorderStyles.NoBorder;
            if (_designMode)
            {
                return;
            }
            // The check style and box style are set by raw enum values rather than named members;
            // keep them in step with the values reapplied in OnLoaded.
            base.Properties.CheckStyle = (CheckStyles)(-1);
            // A placeholder group index; OnLoaded replaces it with one derived from the parent, so
            // this only matters before the control is loaded.
            base.Properties.RadioGroupIndex = 1;
            base.Properties.AutoWidth = true;
            base.Properties.AutoHeight = true;
            base.Properties.CheckBoxOptions.Style = (CheckBoxStyle)5;
        }

        #region Methods

        /// <summary>
        /// Overrides <see cref="CheckEdit.OnEditValueChanged" />.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            // Let the base class update its state first so Checked already reflects the new value
            // when automation events read it.
            base.OnEditValueChanged();
            // Automation events need a window handle, and InvokeIfRequired would have no thread to
            // marshal to before the handle exists.
            if (!IsHandleCreated)
            {
                return;
            }

            this.InvokeIfRequired(RaiseAutomationEvents);
        }

        /// <summary>
        /// Overrides <see cref="CheckEdit.WndProc" />.
        /// </summary>
        /// <param name="m">The M.</param>
        protected override void WndProc(ref Message m)
        {
            // Automation window messages are answered by the provider; every other message, or one
            // the provider declines, falls through to the editor.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Overrides <see cref="CheckEdit.OnLoaded" />.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Skipping in the designer keeps design-time serialization free of runtime group
            // indexes.
            if (_designMode)
            {
                return;
            }
            var repository = base.Properties as RepositoryItemCheckEdit;
            if (repository != null)
            {
                repository.CheckStyle = (CheckStyles)(-1);
                // Radio buttons sharing a parent get the same group index, so checking one
                // unchecks its siblings. Buttons with no parent all share group 0. Two parents
                // with colliding hash codes would merge their groups.
                repository.RadioGroupIndex = Parent?.GetHashCode() ?? 0;
            }
        }

        #endregion

        #region Implementation of IRawElementProviderSimple

        /// <summary>
        /// Called by UI Automation to get a control pattern provider for the specified control pattern.
        /// </summary>
        /// <param name="patternId">The identifier of the pattern to retrieve a provider for. This is defined for each control pattern.</param>
        /// <returns>
        /// If supported, returns an object that supports the control pattern. Otherwise, returns null.
        /// </returns>
        public object GetPatternProvider(int patternId)
        {
            // Only the selection item pattern is supported; every other pattern request yields
            // null.
            return (patternId == SelectionItemPatternIdentifiers.Pattern.Id) ? this : null;
        }

        /// <summary>
        /// Called by UI Automation to retrieve some types of information about the control.
        /// </summary>
        /// <param name="propertyId">The identifier of the property to retrieve. Properties and their values are defined for each control type, and for each supported control pattern.</param>
        /// <returns>
        /// Returns information about the requested property, or null. For more information, see Property Support.
        /// </returns>
        /// <remarks>
        /// See <see href="http://msdn.microsoft.com/library/en-us/winautoui/winautoui/windowsautomation/windows_automation_reference/automationelementpropertyids.asp" /> for information concerning
        /// properties or ControlType.
        /// </remarks>
        public object GetPropertyValue(int propertyId)
        {
            // Properties not matched below return null, which tells UI Automation to fall back to
            // the host provider's value.
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                return "STRadioButton";
            }
            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                return ControlType.RadioButton.Id;
            }
            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                return Enabled;
            }
            if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
            {
                // Bounds is relative to the parent, so it is mapped to screen coordinates.
                return Parent != null ? Parent.RectangleToScreen(Bounds) : Bounds;
            }
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
            {
                return Text;
            }
            if (propertyId == AutomationElementIdentifiers.LocalizedControlTypeProperty.Id)
            {
                return ControlType.RadioButton.LocalizedControlType;
            }
            if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
            {
                return true;
            }
            if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
            {
                return true;
            }
            if (propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
            {
                return true;
            }
            if (propertyId == AutomationElementIdentifiers.LabeledByProperty.Id)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="IRawElementProviderSimple" /> navigation host element of the UI Automation provider of the control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                // Before the handle exists there is no host window to resolve, so the control
                // stands in for itself.
                return IsHandleCreated
                           ? AutomationInteropProvider.HostProviderFromHandle(Handle)
                           : this;
            }
        }

        /// <summary>
        /// Gets a value that specifies the UI Automation provider characteristics.
        /// </summary>
        public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

        #endregion

        #region Implementation of ISelectionItemProvider

        /// <summary>
        /// Adds to selection.
        /// </summary>
        /// <remarks>
        /// Indeterminate operation - fires control provider events. To indeterminate - seems to be radio button - but validated behaves
        /// correctly.
        /// </remarks>
        public void AddToSelection()
        {
            // Setting Checked raises OnEditValueChanged, which in turn raises the selection
            // automation events.
            Checked = true;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected => Checked;

        /// <summary>
        /// Removes from selection.
        /// </summary>
        public void RemoveFromSelection()
        {
            Checked = false;
        }

        /// <summary>
        /// Selects this instance. Indeterminate - seems to be radio button - but validated behaves
        /// correctly.
        /// </summary>
        public void Select()
        {
            // Without a handle there is nothing to focus and no UI thread to marshal to, so the
            // call is silently ignored.
            if (!IsHandleCreated)
            {
                return;
            }
            // UI Automation clients may call from a COM thread, so the selection is marshalled to
            // the UI thread.
            this.InvokeIfRequired(base.Select);
        }

        /// <summary>
        /// Gets the <see cref="IRawElementProviderSimple" /> that acts as the container for a set of items where
        /// a single item is always selected.
        /// </summary>
        public IRawElementProviderSimple SelectionContainer => null;

        #endregion
        #region Methods

        /// <summary>
        /// Called after the value changes, so the previous selection state is taken as the inverse
        /// of the current one.
        /// </summary>
        private void RaiseAutomationEvents()
        {
            if (!IsHandleCreated)
            {
                return;
            }
            // Skips building event arguments when no automation client is subscribed.
            if (AutomationInteropProvider.ClientsAreListening)
            {
                bool isSelected = !IsSelected;
                if (IsSelected)
                {

                    // RaiseAutomationEvent requires that eventId not be null; the property-changed
                    // event is skipped along with it.
                    if (SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent == null)
                    {
                        return;
                    }
                    var eventArgs = new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent);
                    AutomationInteropProvider
                          .RaiseAutomationEvent(SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent, this, eventArgs);
                }
                else
                {
                    // RaiseAutomationEvent requires that eventId not be null.
                    if (SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent == null)
                    {
                        return;
                    }
                    var eventArgs = new AutomationEventArgs(SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent);
                    AutomationInteropProvider
                          .RaiseAutomationEvent(SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent, this, eventArgs);
                }
                // The old value is inferred as the inverse of the new one, so the event reports a
                // toggle, for example false to true.
                var propertyArgs = new AutomationPropertyChangedEventArgs(SelectionItemPatternIdentifiers.IsSelectedProperty, isSelected, IsSelected);
                AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(this, propertyArgs);
            }
        }
        #endregion
    }
}
