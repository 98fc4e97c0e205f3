namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Specifies optional choices to use when configuring DataVision to search additional 
	/// packagesources
	/// </summary>
	public enum DataEngineDownloadOption
	{
		/// <summary>
		/// VendorOnly is 0, so a default value means vendor download only.
		/// </summary>
		VendorOnly = 0,
		IPAddressMap = 1,
		SpecificDistributionServer = 2,
		// The names the agent services use for the same values.
		Default = VendorOnly,
		IPAddressMapping = IPAddressMap,
		DistributionServer = SpecificDistributionServer,
		// The name the web API uses.
		DistributionServerSpecific = SpecificDistributionServer,
		// The names the console's forms use.
		DistributionServerCidr = 3,
		DistributionServerIPRange = 4,
		DistributionServerList = 5,
		Vendor = 6,
	}
}
