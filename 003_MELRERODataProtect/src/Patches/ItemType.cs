namespace MELRERO.Data.Protect.Patches
{
	public enum ItemType
	{
		/// <summary>
		/// Null is -2 and Invalid is -1; real item kinds start at 0 with Warning.
		/// </summary>
		Null			= -2,
		Invalid			= -1,
		Warning			= 0,
		Note			= 1, //operation was partly successful but had something to notify the template user of
		Informational	= 2,
		FoundPatch		= 3,
		MissingPatch	= 4,
		InstalledPatch	= 5,
		MissingServicePack = 6,
		NA,
		NotInstalled,
		Present,
		ProductLevelMissing,
		Superceded,
		Unknown,
		Vulnerability,
		// The names the reports use.
		BundleUninstall = 14,
		Content = 15,
		EffectivelyInstalled = 16,
		ErrorCondition = 17,
		FeaturePack = 18,
		File = 19,
		InformationOnly = 20,
		InstalledDateFound = 21,
		InstalledDateProvided = 22,
		InstalledUnknownDateFound = 23,
		LosingPatches = 24,
		MSPFile = 25,
		ManualCheck = 26,
		Missing = MissingPatch,
		None = 28,
		PatchInstalled = 29,
		PatchMissingFromPolicy = 30,
		PatchUninstall = 31,
		Qfe = 32,
		ReferencedPatch = 33,
		SpecialWarning = 34,
		SpecialWarningProduct = 35,
		SupersededByInstalled = 36,
		WarningMissingVerification = 37,
		// The names the report SQL builder uses.
		Information = Informational,
		Found = FoundPatch,
		Installed = InstalledPatch,
		// The names the reports use.
		ApplicationConflict = 38,
		// The names the console's forms use.
		ProductLevel = 39,
		ServicePack = 40,
		Uninstalled = 41,
		// The name the detected patch details use.
		PrivateXpToSp = 42,
		// The spelling the result import uses.
		Superseded = Superceded,
		// The names the result import uses.
		Patch = 43,
		UnknownPatch = 44,
		ObsoleteServicePack = 45,
		ValidServicePack = 46,
		UnmanagedPatch = 47,
		// The patch details' name for a patch whose scan the product does not support.
		NotSupported = 48,
	}
}
