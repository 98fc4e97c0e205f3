using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A bare UI Automation element that carries only an automation id, used as the source of
    /// events raised for a control whose provider is matched by name.
    /// </summary>
    internal sealed class AutomationIdElement : IRawElementProviderSimple
    {
        private readonly string _automationId;

        internal AutomationIdElement(string automationId)
        {
            _automationId = automationId;
        }

        public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider;

        public IRawElementProviderSimple HostRawElementProvider => null;

        public object GetPatternProvider(int patternId) => null;

        public object GetPropertyValue(int propertyId) =>
            propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id ? _automationId : null;
    }
}
