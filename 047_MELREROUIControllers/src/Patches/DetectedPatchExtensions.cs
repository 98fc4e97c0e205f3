/*
 * Turns a detected patch's trace into a status message for display. BuildFormattedStatusMessage
 * checks its cases in a fixed order: a missing trace, an explicit StatusMessage, three known
 * status ids mapped to resource strings, and finally BuildTraceMessage. BuildTraceMessage chooses
 * a warning text from the evidence rule for file traces. It then hands off to the versioned
 * formatter when both actual and expected values exist, or to the file formatter, or returns the
 * raw trace path for non-file traces.
 */
using System;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Patches
{
	internal static class DetectedPatchExtensions
	{
		/// <summary>
		/// Builds the formatted status message.
		/// </summary>
		/// <param name="patch"> The patch. </param>
		/// <returns> <c> patch.StatusMessage </c> if it is not null or empty, otherwise a message based on <c> patch.Trace </c>. </returns>
		internal static string BuildFormattedStatusMessage(this DetectedPatch patch)
		{
			Argument.NotNull(patch, "patch");
			// A null trace yields an empty string even when StatusMessage is set, because this
			// check runs before the StatusMessage check.
			if(patch.Trace == null)
				return String.Empty;

			if(!String.IsNullOrEmpty(patch.StatusMessage))
				return patch.StatusMessage;

			if(patch.StatusMessageId.HasValue && patch.StatusMessageId.Value == StatusMessageId.UnableToDetermineStatus)
				return Resources.TracePatchUnableToDetermineStatus;

			if(patch.StatusMessageId.HasValue && patch.StatusMessageId.Value == StatusMessageId.AllPatchesApplied)
				return Resources.TracePatchAllPatchesApplied;

			if(patch.StatusMessageId.HasValue && patch.StatusMessageId.Value == StatusMessageId.NoSecurityHotfixes)
				return Resources.TracePatchNoSecurityHotfixes;

			return BuildTraceMessage(patch);
		}

		private static string BuildFileStatusMessage(DetectedPatch patch, string pathAndFileName, string warningMessage)
		{
			// The actual value is preferred over the expected one; with neither, only the warning
			// and path lines are produced.
			if(!String.IsNullOrEmpty(patch.ActualTrace))
				return string.Format(CultureInfo.CurrentCulture, "{0}{3}\t{1}{3}\t{2}", warningMessage, pathAndFileName, patch.ActualTrace, Environment.NewLine);
			if(!String.IsNullOrEmpty(patch.ExpectedTrace))
				return string.Format(CultureInfo.CurrentCulture, "{0}{3}\t{1}{3}\t{2}", warningMessage, pathAndFileName, patch.ExpectedTrace, Environment.NewLine);

			return string.Format(CultureInfo.CurrentCulture, "{0}{2}\t{1}", warningMessage, pathAndFileName, Environment.NewLine);
		}

		private static string BuildTraceMessage(DetectedPatch patch)
		{
			if(String.IsNullOrEmpty(patch.Trace?.TracePath))
				return String.Empty;

			// Non-file traces get an empty path, which is fine because the non-file versioned
			// format never uses it.
			string pathAndFileName = patch.Trace.IsFile ? patch.Trace.FullPath : String.Empty;

			// Versions are shown only when an expected value exists; the FileNotExist and
			// VersionEqual cases below can switch this off.
			bool addVersionsToMessage = !String.IsNullOrEmpty(patch.ExpectedTrace);

			string warningMessage;
			if(patch.Trace.IsFile)
			{
				switch(patch.EvidenceRule)
				{
					// HotfixApplied file traces produce no message at all, and HotfixNotApplied
					// returns the bare trace path without any warning text.
					case EvidenceRule.HotfixApplied:
						return String.Empty;
					case EvidenceRule.HotfixNotApplied:
						return patch.Trace.TracePath;
					case EvidenceRule.FileNotExist:
						warningMessage = Resources.TracePatchFileMustNotExist;
						addVersionsToMessage = false;
						break;
					case EvidenceRule.FileFound:
					case EvidenceRule.RegistryKeyFound:
						// An empty actual value is read as the file or key being absent; otherwise
						// it is reported as an older version.
						warningMessage = String.IsNullOrEmpty(patch.ActualTrace) ? Resources.TracePatchFileNotFound : Resources.TracePatchFileVersionLessThanExpected;
						break;
					case EvidenceRule.VersionEqual:
						warningMessage = Resources.TracePatchFileVersionLessThanExpected;
						if(String.IsNullOrEmpty(patch.ActualTrace))
							addVersionsToMessage = false;
						break;
					default:
						warningMessage = Resources.TracePatchFileTestFailed;
						break;
				}
			}
			else
			{
				warningMessage = Resources.TracePatchFileVersionLessThanExpected;
			}

			// For example, actual "1.0" and expected "2.0" on a file trace give "warning:", then
			// "\tpath", then "\t1.0 < 2.0" on separate lines.
			if(addVersionsToMessage && !String.IsNullOrEmpty(patch.ActualTrace) && !String.IsNullOrEmpty(patch.ExpectedTrace))
				return BuildVersionedTraceStatusMessage(patch, pathAndFileName, warningMessage);

			if(patch.Trace.IsFile)
				return BuildFileStatusMessage(patch, pathAndFileName, warningMessage);

			// A non-file trace without both versions returns just its path, so the warning chosen
			// above goes unused here.
			if(!patch.Trace.IsFile)
				return patch.Trace.TracePath;

			return String.Empty;
		}

		private static string BuildVersionedTraceStatusMessage(DetectedPatch patch, string pathAndFileName, string warningMessage)
		{
			if(patch.Trace.IsFile)
			{
				// File traces add a path line between the warning and the comparison; non-file
				// traces show only the comparison.
				return string.Format(CultureInfo.CurrentCulture, "{0}:{4}\t{1}{4}\t{2} < {3}", warningMessage, pathAndFileName, patch.ActualTrace, patch.ExpectedTrace, Environment.NewLine);
			}

			return string.Format(CultureInfo.CurrentCulture, "{0}:{3}\t{1} < {2}", warningMessage, patch.ActualTrace, patch.ExpectedTrace, Environment.NewLine);
		}
	}
}
