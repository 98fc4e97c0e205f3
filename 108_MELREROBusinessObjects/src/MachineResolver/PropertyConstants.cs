using MELRERO.Data.Protect.Machines;

namespace MELRERO.BusinessObjects.MachineResolver
{
	/// <summary>
	/// Names of the extended properties a resolvable machine carries from its machine group to the
	/// scan and deployment results (the engines and result readers look them up by these names).
	/// </summary>
	internal static class CatalogPropertyConstants
	{
		internal const string CredentialUidPropertyKey = "CredentialUid";
		internal const string CredentialUserPropertyKey = "CredentialUser";
		internal const string DiscoveryFilterName = "DiscoveryFilterName";
		internal const string DiscoveryFilterType = "DiscoveryFilterType";
		internal const string MachineGroupName = "MachineGroupName";
		internal const string VirtualServerUidPropertyKey = "VirtualServerCredentialUid";
	}

	/// <summary>Names of the extended properties that tie a resolved machine to its stored records.</summary>
	internal static class VmPropertyConstants
	{
		internal const string MachineSummaryModelIdPropertyKey = "ManagedMachineId";
		internal const string ScanMachineIdPropertyKey = "ScanMachineId";
	}

	/// <summary>How a resolved machine was grouped, stored as its discovery filter type.</summary>
	internal static class GroupingType
	{
		/// <summary>Machines hosted on a VMware server (ESX host or vCenter).</summary>
		internal const int VMwareServer = (int)Data.Protect.Machines.DiscoveryFilterType.Server;
	}
}
