/*
 * Converts line endings for a multi-string value. Stored text separates entries with a bare '\n',
 * the editor shows Environment.NewLine, and parsing turns each Environment.NewLine back into '\n'.
 */
using System;
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public class MultiStringBinding : Binding
    {
        public MultiStringBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // Example on Windows: 'a\nb' is displayed as 'a\r\nb' and parses back to 'a\nb'.
            cevent.Value = ((string)cevent.Value).Replace("\n", System.Environment.NewLine);
            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            cevent.Value = ((string)cevent.Value).Replace(System.Environment.NewLine, "\n");
            base.OnParse(cevent);
        }
    }
}
