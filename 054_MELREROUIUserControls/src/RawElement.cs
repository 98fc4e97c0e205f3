using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace MELRERO.UI.UserControls;

/// <summary>
/// Represents a specialized element of an automation tree for use with <see cref="NameValueCombo" />.
/// </summary>
public sealed class RawElement : IValueProvider, IRawElementProviderSimple
{
    /// <summary>
    /// Values are fixed at construction, so UI Automation queries always report the same element.
    /// </summary>
    private readonly string _automationId;

    private readonly IntPtr _hostHandle;

    private readonly object _item;

    /// <summary>
    /// Initializes a new instance of the <see cref="RawElement"/> class.
    /// </summary>
    /// <param name="automationId">A string identifier for this element, usually for automated testing.</param>
    /// <param name="hostHandle">A native pointer to an owning element.</param>
    /// <param name="item">The item stored in this element.</param>
    public RawElement(string automationId, IntPtr hostHandle, object item)
    {
        _automationId = automationId;
        _hostHandle = hostHandle;
        _item = item;
    }

    /// <summary>
    /// Retrieves a specified control pattern provider.
    /// </summary>
    /// <param name="patternId">The control pattern.</param>
    /// <returns>An object that supports the specified control pattern.</returns>
    public object GetPatternProvider(int patternId) => patternId == ValuePatternIdentifiers.Pattern.Id ? this : null;

    /// <summary>
    /// Retrieves the requested property value for UI Automation.
    /// </summary>
    /// <param name="propertyId">The property identifier.</param>
    /// <returns>The requested property value.</returns>
    public object GetPropertyValue(int propertyId) =>
        propertyId == AutomationElementIdentifiers.ClassNameProperty.Id ? "RawElement" :
        propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id ? true :
        propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id ? ControlType.DataItem.Id :
        propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id ? true :
        propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id ? true :
        propertyId == AutomationElementIdentifiers.NameProperty.Id ? _item?.ToString() :
        propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id ? _automationId :
        null;

    /// <summary>
    /// Gets the host provider of the window identified by the owning element's handle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider => AutomationInteropProvider.HostProviderFromHandle(_hostHandle);

    /// <summary>
    /// Gets a value that specifies the provider options.
    /// </summary>
    public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

    /// <summary>
    /// Gets a value that indicates whether the value of this element is read-only.
    /// </summary>
    public bool IsReadOnly => true;

    /// <summary>
    /// Sets the value of a control. Not supported, because the element is read-only.
    /// </summary>
    /// <param name="value">The value to set.</param>
    public void SetValue(string value)
    {
        // IsReadOnly is always true, so clients should not call this.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Gets the item stored in this element.
    /// </summary>
    public string Value => _item.ToString();
}
