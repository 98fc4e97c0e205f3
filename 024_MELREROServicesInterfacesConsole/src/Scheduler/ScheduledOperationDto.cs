/*
 * Names the kind of operation a scheduled task runs, as a data contract enum that is serialized
 * under the scheduler namespace. Members marked EnumMember are the contract values. The aliases
 * without it reuse existing numbers, so they add names but no new values.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	[DataContract(Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler", Name = "ScheduledOperation")]
	public enum ScheduledOperationDto
	{
		[EnumMember] None,
		[EnumMember] CoreDataDownload,
		/// <summary>
		/// The obsolete members stay in place so that later implicit values keep their numbers, for
		/// example CoreDataSynchronization = 3.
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
		// The names the console and deployment service use.
		ReportTask = Report,
		VirtualSnapshotRetentionManager = SnapshotMaintenance,
		Deploy = Deployment,
		DeployVmware = VirtualDeployment,
		/// <summary>
		/// Numbering must restart explicitly here. After DeployVmware (12) the implicit value would
		/// be 13 and collide with Infrastructure, so the sequence resumes at 17, right after
		/// SnapshotMaintenance (16).
		/// </summary>
		[EnumMember] PatchScanOnDemand = 17,
		[EnumMember] PatchDeployOnDemand = 18,
		[EnumMember] ReportRunOnDemand = 19,
		[EnumMember] CalmeRioRun = 20,
		[EnumMember] Download = 21,
		[EnumMember] Synchronize = 22,
		[EnumMember] VerifyDeployment = 23,
		[EnumMember] ExportReport = 24,
		[EnumMember] DistributedCatalogUpdate = 25,
		[EnumMember] SynchronizeDistributionServer = 26,
		/// <summary>
		/// Matches every operation when finding scheduled tasks.
		/// </summary>
		[EnumMember] All = 27,
	}
}
