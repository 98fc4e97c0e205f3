namespace MELRERO.Data.Services.ImportExport
{
	/// <summary>
	/// Document type used to determine the incoming XMl document type.
	/// </summary>
	/// <remarks>
	/// <para>This is a stable list of values for long-term consistency.</para>
	/// </remarks>
	public enum ResultDocumentType : int
	{
		/// <summary>
		/// The XML type is not determined.
		/// </summary>
		Undetermined = -1,

		/// <summary>
		/// The XML type is unexpected, or unknown.
		/// </summary>
		Unrecognized = 0,

		/// <summary>
		/// The XML document is a Patch Havaluation document.
		/// </summary>
		PatchScan = 1,

		/// <summary>
		/// The XML document is a Patch Remediation document.
		/// </summary>
		PatchRemediate = 2,

		/// <summary>
		/// The XML document is a Active Monitor scan document.
		/// </summary>
		[System.Obsolete("Deprecated in 9.3.")]
		ThreatScan = 3,

		/// <summary>
		/// The XML document is a record that a scan (e.g Patch Havaluation) has completed on a machine.
		/// </summary>
		ScanComplete = 4,

		/// <summary>
		/// The XML document describes an agent error.
		/// </summary>
		AgentError = 5,

		/// <summary>
		/// The XML document contains information about the hardware and software on a machine.
		/// </summary>
		AssetInventoryScan = 6,

		/// <summary>
		/// The XML document contains information about the hardware and software on a virtual machine.
		/// </summary>
		/// <remarks>
		/// <para>NOTE: This document type is deprecated in 9.2 and may be removed in the future.</para>
		/// </remarks>
		[System.Obsolete("Deprecated in 9.2.")]
		VirtualInventoryScan = 7,

		/// <summary>
		/// The XML document is a record that an Asset Assessment (e.g. Hardware/Software inventory) has completed.
		/// </summary>
		AssetScanComplete = 8,

		/// <summary>
		/// The XML document is an Active Monitor data XML document.
		/// </summary>
		[System.Obsolete("Deprecated in 9.3.")]
		ActiveProtection = 9,

		/// <summary>
		/// The XML document contains the up/down machine status discovered during a scan.
		/// </summary>
		/// <remarks>
		/// <para>NOTE: Power state information is also included in Asset Assessment documents, so this type is a slightly redundant.</para>
		/// </remarks>
		PowerStatusScan = 10,

		/// <summary>
		/// The XML document contains the script result (stdout/stderr).
		/// </summary>
		ScriptResult = 11,

		/// <summary>
		/// The XML document contains the resulting summary after a issue resolver has been remediated.
		/// </summary>
		ResolutionResult = 12,

		/// <summary>
		/// Imported type for Nix or *Nix scan results.
		/// </summary>
		NixScanResult = 13,

		/// <summary>
		/// Imported type for Active Monitor scan results.
		/// </summary>
		ACEventResult = 14,

		/// <summary>
		/// Imported type for Nix or *Nix remediation results.
		/// </summary>
		NixRemediationResult = 15,
		// The names the data layer's callers use for the same values.
		Patch = PatchScan,
		PatchingDeploymentResult = PatchRemediate,
		PowerShellResults = ScriptResult,
		Resolution = ResolutionResult,
		NixPatch = NixScanResult,
		NixPatchDeploymentResult = NixRemediationResult,
		AssessmentDeployment,
		PatchDeployment,
		// The names the web API uses.
		WindowsScanResult = PatchScan,
		WindowsCustomizationResult = 18,
		// The patch scan sent in its compact form by the export.
		CompactPatchScan = 19,
		// The names the data layer uses.
		StatePatch = 20,
		NixDeploymentLog = 21,
	}
}
