using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MELRERO.Engines.Interop.Patch;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Engines.Workflow.Patch
{
	/// <summary>
	/// Contains useful extensions to process the results of the patch detection routines.
	/// </summary>
	internal static class PatchDetectionTestResultExtensions
	{
		/// <summary>
		/// Determines whether the file test results supplied had a detection error or not.
		/// </summary>
		/// <param name="detectionResults">The detection results.</param>
		/// <returns><c>true</c> if the engine encountered an unexpected error before it could figure out what it was looking at; otherwise, <c>false</c>.</returns>
		internal static bool HasFileDetectionError(this PatchDetectionTestResults detectionResults)
		{
			var fileTestResults = detectionResults.FileTestResults;
			// A null file test list counts as no error; PatchNotRequired is not treated as an
			// error.
			return fileTestResults != null && fileTestResults.Any(IsDetectionError);
		}

		/// <summary>
		/// Determines whether the detection results in the results supplied should be returned as a status
		/// message instead of a registry path.
		/// </summary>
		/// <param name="detectionResults">The patch detection results.</param>
		/// <returns><c>true</c> if a this detection result is considered to be a note.</returns>
		internal static bool IsNote(this PatchDetectionTestResults detectionResults)
		{
			// A note means file, registry and script testing were all skipped.
			return detectionResults.SummaryFileTestsResult == CollectiveTestResult.Skipped &&
				   detectionResults.SummaryRegistryTestsResult == CollectiveTestResult.Skipped &&
				   detectionResults.ScriptTestResult == PatchScriptStatus.NotTested;
		}

		[ExcludeFromCodeCoverage]
		internal static bool IsRegistryTestFailure(this PatchDetectionTestResults detectionResults)
		{
			return detectionResults.SummaryRegistryTestsResult == CollectiveTestResult.Failure;
		}

		/// <summary>
		/// Gets the script message to be used in the case of the patch being missing.
		/// </summary>
		/// <param name="detectionResults">The detection results.</param>
		/// <returns>The script message.</returns>
		[ExcludeFromCodeCoverage]
		internal static string ToInstallStateScriptMessage(this PatchDetectionTestResults detectionResults)
		{
			// A message is produced only when the script itself reported the patch missing, with a
			// default text if the script gave no note.
			if (detectionResults.ScriptTestResult != PatchScriptStatus.PatchMissing)
			{
				return null;
			}

			return string.IsNullOrEmpty(detectionResults.ScriptTestNote)
				? "Script test result was 'patch missing'."
				: detectionResults.ScriptTestNote;
		}

		/// <summary>
		/// Gets the registry key to be used in the case of the patch having a registry key rule that were missing.
		/// </summary>
		/// <param name="detectionResults">The detection results.</param>
		/// <returns>The registry key path if found; otherwise <c>null</c>.</returns>
		[ExcludeFromCodeCoverage]
		internal static string ToRegistryKey(this PatchDetectionTestResults detectionResults)
		{
			// The registry key is reported only when there is no file evidence at all and the
			// registry test failed, so it never competes with file details.
			if (detectionResults.SummaryFileTestsResult == CollectiveTestResult.Failure ||
				detectionResults.FileTestResults.Count > 0 || !detectionResults.IsRegistryTestFailure())
			{
				return null;
			}

			return string.IsNullOrEmpty(detectionResults.RegistryTestNote)
				? "At least one registry test failed."
				: detectionResults.RegistryTestNote;
		}

		/// <summary>
		/// Gets the status message that represents the test result collection supplied.
		/// </summary>
		/// <param name="detectionResults">The detection results.</param>
		/// <param name="installState">State of the install.</param>
		/// <returns>
		///  The status message which is said to represent the state of the test result.
		/// </returns>
		[ExcludeFromCodeCoverage]
		internal static PatchStatusMessageDto ToStatusMessage(this PatchDetectionTestResults detectionResults,
			InstallState installState)
		{
			// All tests skipped or any file detection error gives Undetermined; this check must
			// come before the Missing/Normal decision.
			if ((detectionResults.SummaryFileTestsResult == CollectiveTestResult.Skipped &&
				 detectionResults.SummaryRegistryTestsResult == CollectiveTestResult.Skipped &&
				 detectionResults.ScriptTestResult == PatchScriptStatus.NotTested) || detectionResults.HasFileDetectionError())
			{
				// Check that all the tests had been left out, We then consider this as though
				// we weren't going to bother scanning for that.
				return PatchStatusMessageDto.UnableToDetermineStatus;
			}

			// Since we get here when one of the tests has been conducted we can pass
			// the value regardless of whether the scan has reached any conclusion
			return installState == InstallState.Missing ? PatchStatusMessageDto.Missing : PatchStatusMessageDto.Normal;
		}

		private static bool IsDetectionError(FileTestResult testResult)
		{
			return testResult.PatchFileError != PatchFileError.None &&
				   testResult.PatchFileError != PatchFileError.PatchNotRequired;
		}
	}
}
