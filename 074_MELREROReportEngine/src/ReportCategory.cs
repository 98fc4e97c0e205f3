namespace MELRERO.ReportEngine {
	/// <summary>
	/// Members after None take 1, 2, 3 in order, so insert new ones only at the end.
	/// </summary>
	public enum ReportCategory {
		None = 0,
		Machine,
		WindowsPatch,
		WindowsAsset,
		Power,
		Patch,
		WindowsPatchIava,
		// The categories the report gallery and the reports use.
		AggregatePatchreport = 7,
		AggregateScanandpatchreport = 8,
		AssetInventory = 9,
		BulletinPatch = 10,
		BulletinStatus = 11,
		DataCollectionreport = 12,
		FreeformPatchreport = 13,
		PatchByDeployment = 14,
		PatchByMachine = 15,
		PatchOSCompatibility = 16,
		Patchreport = 17,
		Policy = 18,
		Policycompliancereport = 19,
		PowerStatus = 20,
		ScanByMachine = 21,
		ServicePackDeploymentDetail = 22,
		TopVulnerabilities = 23,
		VulnerabilityMatrix = 24,
	}
}
