/*
 * Presents one grid column to UI Automation as a read-only data item. Its value and name are the
 * column caption, and its automation id is the column name. Both strings are read once, on the
 * owner control's thread, when the element is built, so later caption changes are not seen. The
 * host provider comes from the owner's window handle, which is also fetched through Invoke.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using Location = System.Drawing.Point;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace AM.Controls
{
    internal sealed class ColumnElement : IValueProvider, IRawElementProviderSimple
    {

        private readonly Control _columnOwner;
        private string _caption;
        private string _name;

        internal ColumnElement(Control columnOwner, GridColumn column)
        {
            _columnOwner = columnOwner;
            // Invoke runs the read on the thread that owns the control and blocks until it
            // finishes, so both fields are set before the constructor returns.
            _columnOwner.Invoke(new MethodInvoker(() => _caption = column.Caption));
            _columnOwner.Invoke(new MethodInvoker(() => _name = column.Name));


        }

        #region IValueProvider implementation

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void SetValue(string value)
        {
            throw new System.NotImplementedException();
        }

        public string Value
        {
            get { return _caption; }
        }

        #endregion

        #region IRawElementProviderSimple implementation

        public object GetPatternProvider(int patternId)
        {
            // Only the Value pattern is supported; any other pattern id gets null, which tells
            // automation clients the pattern is absent.
            if (patternId != ValuePatternIdentifiers.Pattern.Id)
                return null;
            return this;
        }

        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return "ColumnElement";

            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                return ControlType.DataItem.Id;

            if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
                return _caption;

            if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
                return _name;

            // Null for an unlisted property means this provider does not supply it, so UI
            // Automation falls back to the host or its default.
            return null;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                System.IntPtr hwnd = System.IntPtr.Zero;
                // The handle is read on the owner's thread and then turned into the host provider
                // that supplies window-level properties.
                _columnOwner.Invoke(new MethodInvoker(() => hwnd = _columnOwner.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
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


    }
}
