/*
 * Connects a KeyType property to a drop-down editor. Formatting wraps the root key in a
 * MainKeyDropDownData, whose ToString supplies the caption. Parsing unwraps a selected wrapper
 * back to its KeyType and passes any other value through unchanged. The wrapper's Equals compares
 * only MainKey, so a fresh wrapper equals any other wrapper that holds the same key.
 */
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public class MainKeyBinding : Binding
    {
        public MainKeyBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = new MainKeyDropDownData((KeyType)cevent.Value);
            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (cevent.Value is MainKeyDropDownData)
            {
                cevent.Value = (cevent.Value as MainKeyDropDownData).MainKey;
            }

            base.OnParse(cevent);
        }
    }

    public class MainKeyDropDownData
    {
        public MainKeyDropDownData(KeyType mainKey)
        {
            MainKey = mainKey;
        }

        #region Properties
        public KeyType MainKey { get; set; }
        #endregion

        #region Overrides
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is MainKeyDropDownData))
            {
                return false;
            }

            return (obj as MainKeyDropDownData).MainKey.Equals(MainKey);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // RegistryKeyTypes.Description falls back to the HKEY_LOCAL_MACHINE caption, so an
            // unlisted KeyType value shows that text.
            return RegistryKeyTypes.Description(MainKey);
        }
        #endregion
    }
}
