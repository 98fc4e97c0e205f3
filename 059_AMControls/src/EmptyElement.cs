/*
 * Acts as a placeholder UI Automation element that reports itself as a disabled, read-only data
 * item. Its class name, name, automation id and value are all the same fixed string. It holds no
 * state and has no host window, so every instance answers every query the same way.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Location = System.Drawing.Point;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace AM.Controls
{
    internal sealed class EmptyElement : IValueProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// This one string answers the class name, name, automation id and value queries alike.
        /// </summary>
        private const string EmptyId = "EmptyElement";

        #region IRawElementProviderSimple implementation

        public object GetPatternProvider(int patternId)
        {
            if (patternId != ValuePatternIdentifiers.Pattern.Id)
                return null;
            return this;
        }

        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return EmptyId;

            // Unlike ColumnElement, this element reports itself as disabled.
            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
                return false;

            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                return ControlType.DataItem.Id;

            if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
                return EmptyId;

            if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
                return EmptyId;

            return null;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // With no host provider, no window-based properties are merged into this element.
                return null;
            }
        }

        public ProviderOptions ProviderOptions
        {
            get
            {
                return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
            }
        }

        #endregion

        #region IValueProvider implementation

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void SetValue(string value)
        {
            // Any call throws; IsReadOnly already reports the value as read-only.
            throw new System.NotImplementedException();
        }

        public string Value
        {
            get { return EmptyId; }
        }

        #endregion
    }
}
