namespace MELRERO.Data.Protect.Nix
{
	/// <summary>Package result category identifies the status of the CompareResult 
	/// generated from the <see cref="CompletionCode.Success">Scan</see> of a
	/// given Package.</summary>
	public enum ConclusionCode {
		/// <summary>
		/// Categories 0 to 2 come from a plain comparison; 3 and 4 report a failure rather than a
		/// verdict on the package.
		/// </summary>
		PackageResultCategoryPass = 0,
		PackageResultCategoryNotFound = 1,
		PackageResultCategoryBanished = 2,
		/// <summary>data unavailable is detected, which means that an internal operation failed, and the QualityStatus code can be used
		/// to find out which specific internal operatoin was responsible for the failure.  At this point, we dont know of any
		/// deterministic behaviors that generate this scenario... in theory had simulated it by truncating the catalog (reduced
		/// its file size).</summary>
		PackageResultCategoryVersionDataUnavailable = 3,
		/// <summary>The agent doesnt know what the problem is.. i.e. it doesnt strike fear that it can be corrected without additional manual research.
		/// However, it doesnt know if its just a transient error and can be recovered should the catalog be reloaded first.  
		/// This is a fairly common result for the Datavision canary in scans, where one of the probes on the client fails attempting CPU speed
		/// assessment or memory assessment for some transient reason.</summary>
		PackageResultCategoryUnrecoverableError = 4,
		/// <summary>
		/// LessThan and GreaterThan report how the package version compares.
		/// </summary>
		PackageResultCategoryLessThan = 5,
		PackageResultCategoryGreaterThan = 6,
		Error,
		NoSecurityHotfixesFound,
		NotApplicable,
	}
}
