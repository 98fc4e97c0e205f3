using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using System.Globalization;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A time edit control that supports accessibility.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STTimeEdit : DevExpress.XtraEditors.TimeEdit, IRawElementProviderSimple, IValueProvider
    {
        #region Fields

        /// <summary>
        /// The previous time, reported as the old value in automation change events;
        /// DateTime.MinValue stands for no value.
        /// </summary>
        private DateTime _oldValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="STTimeEdit"/> class.
        /// </summary>
        public STTimeEdit()
        {
            // The editor may grow to fit its content but never shrinks below its designed size.
            SetAutoSizeMode(AutoSizeMode.GrowOnly);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this <see cref="STTimeEdit"/> is checked.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        public bool Checked => EditValue != null;

        #endregion
        #region Overrides

        /// <summary>
        /// Overrides to support automation events.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            // This reads the value after it has already changed, so the old and new values
            // reported to automation clients here are the same.
            _oldValue = EditValue == null ? DateTime.MinValue : Time;
            base.OnEditValueChanged();
            RaiseAutomationEvents(EditValue == null ? DateTime.MinValue : Time);
        }

        /// <summary>
        /// Overrides to support automation events.
        /// </summary>
        /// <param name="msg">The Windows <see cref="T:System.Windows.Forms.Message" /> to process.</param>
        protected override void WndProc(ref Message msg)
        {
            // In the designer, messages bypass the automation provider entirely.
            if (ControlExtensions.IsActuallyDesignMode())
            {
                base.WndProc(ref msg);
                return;
            }
            if (!AutomationProvider.AutomationProviderWndProc(this, ref msg))
            {
                base.WndProc(ref msg);
            }
        }
        #endregion
        #region Methods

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
            return patternId == ValuePatternIdentifiers.Pattern.Id ? this : null;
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
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                // This class name string is what automation clients match on.
                return "timeEdit";
            }
            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                return ControlType.Edit.Id;
            }
            if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
            {
                return true;
            }
            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                return Enabled;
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
        #region Implementation of IValueProvider

        /// <summary>
        /// Gets a value indicating whether the value of a control is read-only.
        /// </summary>
        /// <value>Value of true if the control is read-only; otherwise, false.</value>
        public bool IsReadOnly => !Enabled;

        /// <summary>
        /// Sets the value of a control.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void SetValue(string value)
        {
            // Invoke blocks the calling automation thread until the UI thread applies the value,
            // and throws if no handle exists.
            Invoke(new MethodInvoker(() => SetValueInternal(value)));
        }

        /// <summary>
        /// Gets the value of the control.
        /// </summary>
        /// <value>Value of the control.</value>
        public string Value => Time.TimeOfDay.ToString();
        #endregion

        private void RaiseAutomationEvents(DateTime newValue)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            if (AutomationInteropProvider.ClientsAreListening)
            {
                // Both values are formatted with the current culture's short time pattern, so
                // seconds are dropped from the event.
                var e = new AutomationPropertyChangedEventArgs(ValuePatternIdentifiers.ValueProperty, _oldValue.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, CultureInfo.CurrentCulture), newValue.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, CultureInfo.CurrentCulture));
                AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(this, e);
            }
        }

        private void SetValueInternal(string value)
        {
            // Setting a value through automation always enables the control first.
            Enabled = true;
            _oldValue = Time;
            // DateTime.Parse throws FormatException on text that is not a valid date or time, and
            // the exception propagates back through Invoke.
            Time = DateTime.Parse(value, DateTimeFormatInfo.CurrentInfo);
            RaiseAutomationEvents(Time);
        }
        #endregion
    }
}
