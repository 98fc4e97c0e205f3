/*
 * Binds a DWORD that is kept as a decimal string to an editor. When the bound
 * RegistryValueConfiguration's Type is Hexadecimal, the value is converted through hexadecimal;
 * Type is reread on every format and parse. In Decimal mode, values pass through unchanged.
 */
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public class DwordBinding : Binding
    {
        private readonly RegistryValueConfiguration _RegistryConfiguration;
        public DwordBinding(string propertyName, RegistryValueConfiguration dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
            _RegistryConfiguration = dataSource;
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            if (_RegistryConfiguration.Type.Equals(BaseTypes.Hexadecimal))
            {
                // For display, the source '255' becomes '000000FF', and an empty source stays
                // empty.
                cevent.Value = StringConversionFunctions.ConvertDecimalToHex((string)cevent.Value, RegValueType.REG_DWORD);
            }

            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (_RegistryConfiguration.Type.Equals(BaseTypes.Hexadecimal))
            {
                // Back to the source, 'FF' or '0xFF' becomes '255', and text that is not valid hex
                // becomes empty.
                cevent.Value = StringConversionFunctions.ConvertHexToDecimal((string)cevent.Value, RegValueType.REG_DWORD);
            }

            base.OnParse(cevent);
        }
    }
}
