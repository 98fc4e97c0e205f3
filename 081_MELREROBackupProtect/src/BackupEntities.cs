namespace MELRERO.Backup.Protect
{
	using System;

	/// <summary>
	/// Lists entities that can be included in system backup operations.
	/// </summary>
	[Flags]
	public enum BackupEntities
	{
		/// <summary>
		/// Used only in a context where the desire is to prevent the action being taken, and nothing can be included. Example usage is in a BackupEntityConfiguration object where includeDefaults is true but the desire is to include nothing.
		/// </summary>
		None = 0,

		/// <summary>
		/// Identifies the Activation Keys information stored in the STAgent database.
		/// </summary>
		ActivationKeys = 0x1,

		/// <summary>
		/// Identifies the CloudEnrollment entity.
		/// </summary>
		CloudEnrollment = 0x2,

		/// <summary>
		/// Identifies the ConsoleCertificates entity.
		/// </summary>
		ConsoleCertificates = 0x4,

		/// <summary>
		/// Identifies the CustomPatches entity.
		/// </summary>
		CustomPatches = 0x8,

		/// <summary>
		/// Identifies all database related information in Record mode, not Backup mode.
		/// </summary>
		Database = 0x10,

		/// <summary>
		/// Identifies the DistributionServers entity.
		/// </summary>
		DistributionServers = 0x20,

		/// <summary>
		/// Identifies the Discovery filters and policies entity.
		/// </summary>
		FileLinks = 0x40,

		/// <summary>
		/// Identifies the SoftwarePatchStore entity.
		/// </summary>
		PatchStore = 0x80,

		/// <summary>
		/// Identifies the Credentials Store entity.
		/// </summary>
		SharedCredentials = 0x100,

		/// <summary>
		/// Identifies the STScheduler entity.
		/// </summary>
		STScheduler = 0x200,

		/// <summary>
		/// Identifies the UserCertificate entity.
		/// </summary>
		UserCertificate = 0x400,

		/// <summary>
		/// Identifies the UserCredentials entity.
		/// </summary>
		UserCredentials = 0x800,

		/// <summary>
		/// Identifies the UserSettings entity.
		/// </summary>
		UserSettings = 0x1000,

		/// <summary>
		/// Identifies entities used for user only situation where it's desired to capture just the User's settings. Includes UserCredentials,
		/// UserCertificate, and UserSettings.
		/// </summary>
		UserBackup = UserCredentials | UserCertificate | UserSettings,

		/// <summary>
		/// Identifies all of the entities.
		/// </summary>
		All = ActivationKeys | CloudEnrollment | ConsoleCertificates | CustomPatches | Database | DistributionServers | FileLinks | PatchStore | SharedCredentials | STScheduler | UserCertificate | UserCredentials | UserSettings
	}
}
