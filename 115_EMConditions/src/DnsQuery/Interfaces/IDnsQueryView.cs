using System.Windows.Forms;

namespace EMConditions.DnsQuery.Interfaces
{
    /// <summary>
    /// A page that lets the user pick how a domain name is resolved (DNS or Windows).
    /// </summary>
    public interface IDnsQueryView
    {
        void AddDnsQueryOptionsItems(object[] items);

        ControlBindingsCollection DnsQueryDataBindings { get; }
    }
}
