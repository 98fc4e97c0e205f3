/*
 * Extends the Windows Forms context menu strip with a default font and a 16-by-16 image size, and
 * exposes the strip to UI Automation as a simple raw element provider. Automation clients ask
 * GetPropertyValue for property ids and get fixed answers. The host provider comes from the
 * strip's window handle.
 */
namespace MELRERO.CustomPatch
{
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    internal sealed class STContextMenuStrip : ContextMenuStrip, IRawElementProviderSimple
    {
        public STContextMenuStrip()
        {
            this.Font = MELRERO.UI.UserControls.STUserLookAndFeel.CreateDefaultFontInstance();
            this.ImageScalingSize = new System.Drawing.Size(16, 16);
        }

        #region IRawElementProviderSimple Members

        public object GetPatternProvider(int patternId)
        {
            // Implements no control patterns, so none is returned for any pattern id.
            return null;
        }

        /// <summary>
        /// Answers only five property ids: a fixed class name, the Menu control type, enabled, a
        /// control element and not a content element. Any other id returns null, so UI Automation
        /// falls back to the host provider.
        /// </summary>
        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ClassNameProperty.Id)
                return "STContextMenuStrip";

            if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ControlTypeProperty.Id)
                return System.Windows.Automation.ControlType.Menu.Id;

            if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id)
                return true;

            if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsContentElementProperty.Id)
                return false;

            if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsControlElementProperty.Id)
                return true;

            return null;
        }

        public IRawElementProviderSimple HostRawElementProvider
        {
            // Reading Handle creates the window handle if it does not exist yet, so this getter
            // can force handle creation.
            get { return AutomationInteropProvider.HostProviderFromHandle(this.Handle); }
        }

        public ProviderOptions ProviderOptions
        {
            // Declares a server-side provider that UI Automation calls under COM threading rules.
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }

        #endregion

    }
}
