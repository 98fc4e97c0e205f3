/*
 * Evidence rule values for patch results, ranging from -1 to 18.
 */
namespace MELRERO.Data.Protect.Patches.Results
{
	public enum EvidenceRule
	{
		None = -1,
		/// <summary>
		/// Implicit values count up from None at -1, so FileMustNotExist is 0 and VersionEqual is
		/// 11, just below DirectoryExists at 12.
		/// </summary>
		FileMustNotExist,
		IncorrectFileVersion,
		Ignore,
		MissingFile,
		InvalidRegistryValue,
		CheckOnlyIfExists,
		FileFound,
		FileNotExist,
		HotfixApplied,
		HotfixNotApplied,
		RegistryKeyFound,
		VersionEqual,
		// The names the reports use.
		DirectoryExists = 12,
		DirectoryVersion = 13,
		FileDoesNotExist = 14,
		FileNotFound = 15,
		FileVersion = 16,
		NoEvidence = 17,
		RegistryExpectation = 18,
	}
}
