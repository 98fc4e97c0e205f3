namespace MELRERO.Core {

    /// <summary>
    /// The form of the computer name <see cref="EnvironmentExtensions.GetComputerName(ComputerNameFormat)"/>
    /// returns; the values are those of the Win32 COMPUTER_NAME_FORMAT, the other names aliases.
    /// </summary>
    public enum ComputerNameFormat {
        /// <summary>The NetBIOS name, e.g. "HOST1".</summary>
        NetBIOS = 0,
        /// <summary>The DNS host name, e.g. "host1".</summary>
        DnsHostname = 1,
        /// <summary>The DNS domain the computer belongs to, e.g. "corp.example".</summary>
        DnsDomain = 2,
        /// <summary>The fully qualified DNS name, e.g. "host1.corp.example".</summary>
        DnsFullyQualified = 3,
        PhysicalNetBIOS = 4,
        PhysicalDnsHostname = 5,
        PhysicalDnsDomain = 6,
        PhysicalDnsFullyQualified = 7,

        NetBios = NetBIOS,
        NetBiosHostName = NetBIOS,
        ComputerNameNetBios = NetBIOS,
        DnsHostName = DnsHostname,
        Hostname = DnsHostname,
        ComputerNameDnsHostname = DnsHostname,
        FullyQualified = DnsFullyQualified,
        FullyQualifiedDnsName = DnsFullyQualified,
        FullyQualifiedName = DnsFullyQualified,
        DomainQualified = DnsFullyQualified,
        LongName = DnsFullyQualified,
        ComputerNameDnsFullyQualified = DnsFullyQualified
    }
}
