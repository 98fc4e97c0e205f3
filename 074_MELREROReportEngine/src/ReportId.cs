namespace MELRERO.ReportEngine {
	public enum ReportId {
		/// <summary>
		/// Values are explicit and leave gaps, so a new member needs an unused number, not the next
		/// one in order.
		/// </summary>
		None = 0,
		/// <summary>
		/// No id given: the report is found by its class name.
		/// </summary>
		Undefined = None,
		PatchesByMachine = 1,
		MachinesByPatch = 2,
		PatchesByMachineDetail = 3,
		PatchListing = 4,
		CondensedPatchListing = 5,
		MissingServicePacks = 6,
		MachinesNotScanned = 7,
		MachineOsListing = 8,
		PatchAnnotationInformation = 10,
		SeatLicenseStatus = 12,
		DeploymentDetail = 13,
		/// <summary>
		/// WindowsExecutiveSummary and ExecutiveSummary share 14; ToString and switch labels cannot
		/// tell them apart, and a switch with both fails to compile.
		/// </summary>
		WindowsExecutiveSummary = 14,
		ExecutiveSummary = 14,
		DetailedSummary = 15,
		MachineStatusSummary = 16,
		MachineInventory = 17,
		DeploymentStatusByDeployment = 18,
		WindowsDeploymentStatusByMachine = 19,
		/// <summary>
		/// DeploymentStatusByMachine is also 14, so it is a third name for the same value as the
		/// two executive summary members.
		/// </summary>
		DeploymentStatusByMachine = 14,
		PatchStatusSummary = 20,
		PatchStatusDetail = 21,
		TopTenMissingPatches = 22,
		TopTenVulnerableMachines = 23,
		AllPlatformExecutiveSummary = 24,
		SoftwareCatalog = 29,
		MachineHardwareDetail = 30,
		MachineSoftwareDetail = 31,
		VirtualMachineHardware = 32,
		VirtualMachineMemoryUsage = 33,
		VirtualMachineDiskUsage = 34,
		PowerStatus = 37,
		DeploymentPercentageByPatch = 40,
		MachineStatusByPatchCount = 41,
		MachinePatchStatusSummary = 42,
		DeploymentStatusByMachineAllPlatforms = 43,
		DeploymentPercentageByPatchIava = 100,
		DetailedSummaryIava = 101,
		MachineStatusByPatchCountIava = 102,
		PatchStatusDetailIava = 103,
		MachineComplianceIava = 104,
		MachineNoncomplianceIava = 105,
		DeploymentSummaryTextEmail = 3138,
		EndOfLifeProduct = 4000,
		EndOfLifeMachine = 4001,
		// The report chosen when none is given.
		Default = None,
	}
}
