using System;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Identifies a particular type of setting that is governed like a switchboard by a user policy.
	/// </summary>
	public enum PolicyPartType
	{
		/// <summary>
		/// Each value is the stored type of a policy part; obsolete members stay so their numbers
		/// are not reused.
		/// </summary>
		None = 0,
		[Obsolete("Deprecated in 9.4.")]
		AgentSettings = 1,
		[Obsolete("Deprecated in 9.3.")]
		AllowedThreats = 2,
		ApprovedPatches = 3,
		PatchDeployOptions = 4,
		[Obsolete("Deprecated in 9.3.")]
		ThreatOptions = 5,
		PatchAssessmentOptions = 6,
		RebootOptions = 7,
		[Obsolete("Deprecated in 9.4.")]
		Schedule = 8,
		[Obsolete("Deprecated in 9.3.")]
		ThreatActions = 9,
		[Obsolete("Deprecated in 9.4.")]
		AgentCommunications = 10,
		[Obsolete("Deprecated in 9.3.")]
		ActiveProtectionMonitors = 11,
		[Obsolete("Deprecated in 9.3.")]
		WhiteBlacklist = 12,
		AssetAssessmentOptions = 13,
		PowerOptionsTemplate = 14,
		ApprovedServicePacks = 15,
		/// <summary>
		/// Values 16 and 17 are the Linux assessment and deployment parts.
		/// </summary>
		NixPatchAssessmentConfiguration = 16,
		NixPatchDeploymentConfiguration = 17,
		AgentRebootOptions = 18,
		AgentDeployment,
		AgentMonitor,
		AgentPower,
		AgentQuickScan,
		AgentScan,
		AgentUnmanage,
		// The names the web API uses.
		PatchScanOptions = PatchAssessmentOptions,
		UnixPatchScanOptions = NixPatchAssessmentConfiguration,
		UnixPatchDeployOptions = NixPatchDeploymentConfiguration,
		// The names the console's forms use.
		AssetScanTemplate = 25,
		PatchDeploymentConfiguration = 26,
		PatchDeploymentTemplate = 27,
		PatchScanConfiguration = 28,
		PatchScanTemplate = 29,
	}
}
