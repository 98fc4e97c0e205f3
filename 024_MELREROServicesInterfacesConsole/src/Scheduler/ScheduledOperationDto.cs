using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	/// <summary>
	/// Clients match on this contract name and namespace, and members are serialized by name, so
	/// renaming any of them breaks existing callers.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler", Name = "ScheduledOperation")]
	public enum ScheduledOperationDto
	{
		[EnumMember] None,
		[EnumMember] CoreDataDownload,
		/// <summary>
		/// Obsolete members stay so values already sent can still deserialize; removing one would
		/// shift the numbers of every later member.
		/// </summary>
		[EnumMember][System.Obsolete("Deprecated in 9.3.")] ThreatDataDownload,
		[EnumMember] CoreDataSynchronization,
		[EnumMember][System.Obsolete("Deprecated in 9.3.")] ThreatDataSynchronization,
		[EnumMember] PatchSynchronization,
		[EnumMember] DatabaseMaintenance,
		[EnumMember] DataRollup,
		[EnumMember] APAlerts,
		[EnumMember] LicenseRefresh,
		[EnumMember] Scan,
		[EnumMember] Deployment,
		[EnumMember] VirtualDeployment,
		[EnumMember] Infrastructure,
		[EnumMember] Report,
		[EnumMember] StagedDeployment,
		[EnumMember] SnapshotMaintenance,
	}
}
