namespace MELRERO.Data.Protect.Nix
{
	/// <summary>
	/// Any operation of the product can result in a CompletionCode, however all operations do no produce all potential
	/// completion codes.  If the Purpose is to SCAN then the completion codes are listed.  Actions or failures to initilize,
	/// complete codes are not listed.  Eventually, it will be possible to do SCAN, REMEDIATION or both.  When it does the
	/// completion codes will branch.  For now we have the most fundamental SCAN completion codes and all other results are
	/// indicated by the ConclusionCode enumerations
	/// </summary>
	public enum CompletionCode
	{
		/// <summary>
		/// Codes 0 to 28 are general results; the later ranges start at 40, 50 and 60 and leave
		/// gaps between them.
		/// </summary>
		Success = 0,
		ArgumentNull = 1,
		ArgumentOutOfRange = 2,
		ArgumentEmpty = 3,
		ArgumentMalformed = 4,
		ArgumentTooBig = 5,
		ArgumentNotValid = 6,
		AccessDenied = 7,
		FileAlreadyExists = 8,
		LicenseExcludesFeature = 9,
		LicenseExpired = 10,
		LicenseSignatureUnverified = 11,
		NotImplemented = 12,
		MethodNotSupported = 13,
		VersionNotSupported = 14,
		Timeout = 15,
		InvalidHandle = 16,
		BadPointer = 17,
		PrereqMissing = 18,
		OutOfMemory = 19,
		CriticalFailure = 20,
		UnknownFailure = 21,
		DesignAssumptionInvalid = 22,
		FailedOperation = 23,
		Format = 24,
		InvalidOperation = 25,
		NotFound = 26,
		NotSpecified = 27,
		NotSupported = 28,
		/// <summary>
		/// Codes 40 to 42 concern the catalog.
		/// </summary>
		CatalogSignatureUnverified = 40,
		CatalogMalformed = 41,
		CatalogUnsupportedVersion = 42,
		/// <summary>
		/// Codes 50 to 52 concern the scan engine.
		/// </summary>
		ScanGeneralFailure = 50,
		ScanUninitialized = 51,
		ScanBusy = 52,
		/// <summary>
		/// Codes 60 to 62 cover reboot, package comparison and remediator setup.
		/// </summary>
		RebootThenResume = 60,
		PkgCompareError = 61,
		RemediatorUninitialized = 62,
		AccessIsDenied,
		CatalogTampered,
		Installed,
		ItemMissing,
		ItemUnsupported,
		NotApplicable,
		NotSupportedForTypeOfObject,
		PatchMissing,
		PatchNotExecuted,
		Unsuccessful,
		// The names the reports use.
		AlreadyExists = 73,
		Busy = 74,
		CatalogInvalid = 75,
		CatalogOrItemNotSupported = 76,
		CatalogSignatureInvalid = 77,
		Exception = 78,
		Failure = 79,
		Invalid = 80,
		LicenseSignatureFailed = 81,
		NotInitialized = 82,
		NotInstalled = 83,
		PendingReboot = 84,
	}
}
