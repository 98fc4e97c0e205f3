namespace MELRERO.Data.Services.Logging
{
	/// <summary>
	/// Describes the type of operation (i.e. the current task/activity) a service (e.g. logger) is performing.
	/// </summary>
	/// <remarks>
	/// <para>This is a stable list of values for long-term consistency.</para>
	/// </remarks>
	/// <seealso cref="MELRERO.Data.Services.Logging.OperationLogger"/>
	/// <seealso cref="MELRERO.Data.Services.Logging.OperationLog"/>
	public enum OperationType : int
	{
		/// <summary>
		/// The operation is unknown, or not to be logged.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// A job to perform database maintenance (removal of old records, indices, etc) 
		/// </summary>
		DatabaseMaintenance = 1,

		/// <summary>
		/// The service is synchronizing patch content with a distribution server.
		/// </summary>
		DistributionServerSync = 2,

		/// <summary>
		/// The service is synchronizing policy content with a distribution server.
		/// </summary>
		PolicySync = 3,

		/// <summary>
		/// The service is applying configuration updates for the system (i.e. FileSystemWatcher operations).
		/// </summary>
		Configuration = 4,

		/// <summary>
		/// The service is downloading data files (application updates, data updates, license updates, catalog updates).
		/// </summary>
		DataFilesDownload = 5,

		/// <summary>
		/// The service is downloading threat detection and remediation definitions (content updates).
		/// </summary>
		[System.Obsolete("Deprecated in 9.3.")]
		ThreatDataDownload = 6,

		/// <summary>
		/// The service is performing a file system scan using the data synchronized files for data updates, application updates, and license updates.
		/// </summary>
		DataFileSync = 7,

		/// <summary>
		/// The service is performing a database scan for application and/or content changes to synchronize data for data updates, application updates, and license updates.
		/// </summary>
		[System.Obsolete("Deprecated in 9.3.")]
		ThreatDataSync = 8,

		/// <summary>
		/// The service is synchronizing data updates, application updataes, and License updates to cloud services.
		/// </summary>
		CloudSync = 9,

		CloudSynchronization = CloudSync,

		/// <summary>
		/// The service is importing operation result documents.
		/// </summary>
		ResultImport = 10,

		/// <summary>
		/// The service is performing the deployment of one or more hypervisor. T
		/// </summary>
		HypervisorPatchDeploy = 11,

		/// <summary>
		/// The Service is performing an agent task (engine).
		/// </summary>
		AgentEngine = 12,

		/// <summary>
		/// The service is downloading one or more patches (a.k.a. the "Patch Download Service").
		/// </summary>
		PatchDownload = 13,

		/// <summary>
		/// The service is executing a scheduled report job.
		/// </summary>
		ScheduledReport = 14,

		/// <summary>
		/// The service is executing a scheduled operation (scheduled scan).
		/// </summary>
		ScheduledScan = 15,

		/// <summary>
		/// The console has is performing a console maintenance operation.
		/// </summary>
		ConsoleMaintenance = 16,
		
		/// <summary>
		/// The service is exporting operation result documents.
		/// </summary>
		ResultExport = 17,

		/// <summary>
		/// The service is performing snapshot maintenance (removing temporary cache snapshots).
		/// </summary>
		SnapshotMaintenance = 18,

		/// <summary>
		/// Whenever the license terms are refreshed from the License Manager service.
		/// </summary>
		LicenseRefresh = 19,
		BulletinDeploy,
		CloudRegistry,
		DistributionServerDownload,
		DistributionServerUpload,
		// The names the console's forms use.
		CheckOperationalStatus = 24,
		CheckPrerequisites = 25,
		CredentialsExpirationCheck = 26,
		DeploymentSchedule = 27,
		DownloadFile = 28,
		DownloadMetadata = 29,
		GetPolicy = 30,
		Operation = 31,
		PatchHypervisor = 32,
		Policy = 33,
		ProtectAgentCertificateRefresh = 34,
		Report = 35,
		ReportEmail = 36,
		RequestFile = 37,
		Scan = 38,
		SpaceUsage = 39,
		TenableScan = 40,
	}
}
