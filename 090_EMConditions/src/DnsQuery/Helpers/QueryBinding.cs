/*
 * Converts between the enum held by the data source and the item object shown by the bound
 * control. OnFormat wraps the outgoing enum in a DnsQueryComboData. OnParse unwraps an incoming
 * item back to its enum, and passes any other value through unchanged.
 */
using System.Windows.Forms;

namespace EMConditions.DnsQuery.Helpers
{
    public class QueryBinding : Binding
    {
        public QueryBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode)
            : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // The cast assumes the data source value is a DomainNameQuery; any other type throws
            // here.
            cevent.Value = new DnsQueryComboData((DomainNameQuery)cevent.Value);
            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (cevent.Value is DnsQueryComboData)
            {
                cevent.Value = ((DnsQueryComboData)cevent.Value).QueryType;
            }

            base.OnParse(cevent);
        }
    }
}
