/*
 * Serializable kind of a logged operation, paired with OperationStatusDto in the same schema
 * namespace.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Administration.Logging
{
	[DataContract(Name = "OperationType", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
    public enum OperationTypeDto
	{
		[EnumMember] Unknown,
		[EnumMember] DatabaseMaintenance,
		[EnumMember] DistributionServerSync,
		[EnumMember] PolicySync,
		[EnumMember] Configuration,
		[EnumMember] DataFilesDownload,
		/// <summary>
		/// Kept as an [EnumMember] despite [Obsolete], so messages naming it still deserialize and
		/// later members keep their numbers: ThreatDataDownload stays 6 and DataFileSync stays 7.
		/// </summary>
		[Obsolete("Deprecated in 9.3.")][EnumMember]
		ThreatDataDownload,
		[EnumMember] DataFileSync,
		[Obsolete("Deprecated in 9.3.")][EnumMember]
		ThreatDataSync,
		[EnumMember] CloudSync,
		[EnumMember] ResultImport,
		[EnumMember] HypervisorPatchDeploy,
		[EnumMember] AgentEngine,
		[EnumMember] PatchDownload,
		[EnumMember] ScheduledReport,
		[EnumMember] ScheduledScan,
		[EnumMember] ConsoleMaintenance,
		[EnumMember] ResultExport,
		[EnumMember] SnapshotMaintenance,
		[EnumMember] LicenseRefresh
	}
}
