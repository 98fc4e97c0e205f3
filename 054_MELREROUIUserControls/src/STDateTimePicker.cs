/*
 * Wraps a date editor so UI Automation clients can read and set its value as text. WndProc lets
 * the automation helper answer window messages first, and the control reports itself as an Edit
 * that offers the Value pattern. Each edit-value change raises a value-changed automation event.
 * Calls through IValueProvider are marshalled onto the control's thread with Invoke.
 * SetValueInternal parses the text, enables the control, records the old value, assigns the new
 * one and raises the event.
 */
namespace MELRERO.UI.UserControls;

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using DevExpress.XtraEditors;

[ToolboxItem(true)]
public sealed class STDateTimePicker : DateEdit, IValueProvider, IRawElementProviderSimple
{
    private DateTime _oldValue;

    public STDateTimePicker()
    {
        this.SetAutoSizeMode(System.Windows.Forms.AutoSizeMode.GrowOnly);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime MinDate
    {
        get { return this.Properties.MinValue; }
        set { this.Properties.MinValue = value; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime Value
    {
        get { return this.DateTime; }
        set { this.DateTime = value; }
    }

    /// <summary>
    /// Text that DateTime.TryParse cannot read under the current culture is ignored, and the value
    /// stays unchanged.
    /// </summary>
    public void SetValue(string value)
    {
        DateTime date;
        if (DateTime.TryParse(value, out date))
        {
            this.Value = date;
        }
    }

    protected override void WndProc(ref System.Windows.Forms.Message msg)
    {
        // Outside design mode, messages the automation helper handles stop here and never reach
        // the base editor.
        if (!ControlExtensions.IsActuallyDesignMode() && AutomationProvider.AutomationProviderWndProc(this, ref msg))
        {
            return;
        }

        base.WndProc(ref msg);
    }

    protected override void OnEditValueChanged()
    {
        base.OnEditValueChanged();
        // A cleared editor reports DateTime.MinValue as the new value. _oldValue changes only in
        // SetValueInternal, so edits made in the UI are compared against the last value set
        // through automation.
        this.RaiseAutomationEvents(this.EditValue == null ? DateTime.MinValue : this.Value);
    }

    public object GetPatternProvider(int patternId)
    {
        // Only the Value pattern is offered. Any other pattern id yields null.
        return patternId == ValuePatternIdentifiers.Pattern.Id ? this : null;
    }

    public object GetPropertyValue(int propertyId)
    {
        if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
        {
            return nameof(STDateTimePicker);
        }

        if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
        {
            return ControlType.Edit.Id;
        }

        if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
        {
            return this.Enabled;
        }

        if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
        {
            return this.Name;
        }

        if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
        {
            return true;
        }

        // Null tells the automation framework that this provider does not supply the property.
        return null;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IRawElementProviderSimple HostRawElementProvider
    {
        get 
        { 
            // Until a window handle exists there is no host provider to fetch, so the control
            // returns itself.
            return this.IsHandleCreated
                ? AutomationInteropProvider.HostProviderFromHandle(this.Handle)
                : this;
        }
    }

    public ProviderOptions ProviderOptions
    {
        get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }

    /// <summary>
    /// A disabled picker is reported as read-only, although SetValueInternal enables it when
    /// automation sets a value.
    /// </summary>
    public bool IsReadOnly => !this.Enabled;

    void IValueProvider.SetValue(string value) => this.Invoke(new System.Windows.Forms.MethodInvoker(() => this.SetValueInternal(value)));

    string IValueProvider.Value
    {
        get 
        {
            var value = string.Empty;
            // Invoke is synchronous, so the lambda fills the captured variable before it is
            // returned.
            this.Invoke(new System.Windows.Forms.MethodInvoker(() => { value = this.Text; }));
            return value; 
        }
    }

    private void RaiseAutomationEvents(DateTime newValue)
    {
        // Without a handle there is no automation element to raise events for.
        if (!this.IsHandleCreated)
        {
            return;
        }

        if (AutomationInteropProvider.ClientsAreListening)
        {
            // Both values use the short date and time pattern, so a change of date alone gives
            // different old and new strings.
            var e = new AutomationPropertyChangedEventArgs(
                ValuePatternIdentifiers.ValueProperty,
                this._oldValue.ToString("g", System.Globalization.CultureInfo.CurrentCulture),
                newValue.ToString("g", System.Globalization.CultureInfo.CurrentCulture));

            AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(this, e);
        }
    }

    private void SetValueInternal(string value)
    {
        DateTime date;
        if (!DateTime.TryParse(value, out date))
        {
            return;
        }

        // _oldValue must be captured before the assignment, or the event would report the new
        // value as both old and new.
        this.Enabled = true;
        this._oldValue = this.Value;
        this.Value = date;

        this.RaiseAutomationEvents(this.Value);
    }
}
