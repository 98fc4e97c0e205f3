/*
 * Maps query types to localized display text and parses stored names back into query types. DNS is
 * the fallback both ways: for an unmatched value in Description and for text that fails to parse.
 */
using System;

namespace EMConditions.DnsQuery.Helpers
{
    public static class DomainNameQueryOptions
    {
        public static string Description(this DomainNameQuery type)
        {
            switch (type)
            {
                case DomainNameQuery.DNS: return Properties.Resources.DnsDomainName;
                case DomainNameQuery.Windows: return Properties.Resources.WindowsDomainName;
                default: return Properties.Resources.DnsDomainName;
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here; null throws ArgumentNullException, which derives from
        /// ArgumentException and so also yields DNS. A numeric string such as "7" parses to that
        /// number even if no member has it.
        /// </summary>
        public static DomainNameQuery ParseDomainNameQuery(string type)
        {
            try
            {
                return (DomainNameQuery)Enum.Parse(typeof(DomainNameQuery), type);
            }
            catch (ArgumentException)
            {
                return DomainNameQuery.DNS;
            }
        }
    }
}
