/*
 * Lists automated email filter choices; None comes first, so it is the zero default.
 */
namespace MELRERO.ReportEngine {
	public enum AutomatedEmailFilter {
		None,
		Scan,
		ScanAndScanMachineId,
		Deployment,
		DeploymentAndScanMachineId,
		AssetScan,
		SoftwareLicenseScan,
		OperatingSystemDeployment,
		ComponentInstall
	}
}
