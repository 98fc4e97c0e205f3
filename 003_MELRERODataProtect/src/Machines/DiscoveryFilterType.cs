namespace MELRERO.Data.Protect.Machines
{
	public enum DiscoveryFilterType
	{
		/// <summary>
		/// The only negative member; the rest count up from 0, so inserting a member shifts every
		/// later stored value.
		/// </summary>
		InvalidType = -1,
		MachineName,
		Domain,
		IPAddress,
		IPRange,
		Server,
		PredefinedGroup,
		MachineFile,
		DomainFile,
		IPRangeFile,
		IPAddressFile,
		OrganizationalUnit,
		EntireNetwork,
		OfflineDirectory,
		OfflineDirectoryFile,
		OfflineImage,
		OfflineImageFile,
		EsxHostedOfflineSystem,
		VirtualCenterHostedOfflineSystem,
		NestedGroup,
		VirtualServerWildcard,
		IPv6
	}
}
