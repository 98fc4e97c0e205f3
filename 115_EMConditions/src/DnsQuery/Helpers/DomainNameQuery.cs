namespace EMConditions.DnsQuery.Helpers
{
    /// <summary>
    /// How a domain condition resolves the domain name. The member name is what the
    /// "NameResolutionType" action property stores.
    /// </summary>
    public enum DomainNameQuery
    {
        DNS,
        Windows
    }
}
