/*
 * Names operation steps and file link kinds as plain sequential enums, unlike the [Flags]
 * BackupEntities.
 */
namespace MELRERO.Backup.Protect
{

    public enum OperationStep
    {
		ActivationKeys,
		Certificates,
		CloudEnrollment,
		Credentials,
		CustomPatches,
		Database,
		DistributionServers,
		FileLinks,
		PatchStore,
		Scheduler,
		UserSettings
	}

	internal enum FileLinkType
	{
		/// <summary>
		/// Invalid is zero, so an unset FileLinkType reads as Invalid.
		/// </summary>
		Invalid,
		DiscoveryFilter,
		ScanTemplate
	}
}
