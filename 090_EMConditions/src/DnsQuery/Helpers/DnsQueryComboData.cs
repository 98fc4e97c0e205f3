/*
 * Wraps one DomainNameQuery as a combo box item. Its displayed text is the localized description,
 * and two items are equal when their query types match, so a bound value can select the matching
 * list entry.
 */
namespace EMConditions.DnsQuery.Helpers
{
    public class DnsQueryComboData
    {
        public DnsQueryComboData(DomainNameQuery queryType)
        {
            QueryType = queryType;
        }

        public DomainNameQuery QueryType { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is DnsQueryComboData))
            {
                return false;
            }

            return ((DnsQueryComboData)obj).QueryType.Equals(QueryType);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return DomainNameQueryOptions.Description(QueryType);
        }
    }
}
