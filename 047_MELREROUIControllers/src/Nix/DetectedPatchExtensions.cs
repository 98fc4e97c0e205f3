/*
 * Explains why a patch was reported, based on the single patch trace attached to a detected patch;
 * the composite calls it lazily from FindReasonMissing. Conclusion codes that settle the case
 * return fixed resource texts. Otherwise the trace's package version, then its release, is
 * compared, and the first mismatch is formatted as a multi-line message.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Globalization;
using DetectedPatch = MELRERO.Data.Protect.Nix.DetectedPatch;
using PatchTrace = MELRERO.Data.Protect.Nix.PatchTrace;

namespace MELRERO.UI.Controllers.Nix
{
    internal static class DetectedPatchExtensions
    {
        #region Methods

        /// <summary>
        /// Builds the formatted status message.
        /// </summary>
        /// <param name="patch">The patch.</param>
        /// <returns>The formatted status message.</returns>
        internal static string BuildFormattedStatusMessage(this DetectedPatch patch)
        {
            Argument.NotNull(patch, nameof(patch));

            // A null or empty trace list means there is nothing to explain, so the result is empty
            // text rather than an error.
            if (patch.PatchTraces == null || patch.PatchTraces.Count == 0)
            {
                return string.Empty;
            }

            // Callers must supply at most one trace; two or more throw instead of picking one.
            if (patch.PatchTraces.Count > 1)
            {
                throw new ArgumentOutOfRangeException(
                    nameof(patch),
                    patch,
                    Resources.OnlyOnePatchTrace);
            }

            var trace = patch.PatchTraces[0];

            // The conclusion codes are checked before the package fields, so an Error trace never
            // shows version details.
            if (trace.ConclusionCode == ConclusionCode.Error)
            {
                return Resources.TracePatchUnableToDetermineStatus;
            }

            if (trace.ConclusionCode == ConclusionCode.NotApplicable)
            {
                return Resources.TracePatchAllPatchesApplied;
            }

            if (trace.ConclusionCode == ConclusionCode.NoSecurityHotfixesFound)
            {
                return Resources.TracePatchNoSecurityHotfixes;
            }

            return BuildTraceMessage(trace);
        }

        static string BuildTraceMessage(PatchTrace patchTrace)
        {
            // A trace without a package name produces no message, even if its versions differ.
            if (string.IsNullOrEmpty(patchTrace.Name))
            {
                return string.Empty;
            }

            // The comparison is ordinal and only applies when both values are present and differ.
            // A version mismatch is reported in preference to a release mismatch.
            if (!string.IsNullOrEmpty(patchTrace.VersionExpected) &&
                !string.IsNullOrEmpty(patchTrace.VersionFound) &&
                !patchTrace.VersionExpected.Equals(patchTrace.VersionFound, StringComparison.Ordinal))
            {
                return BuildVersionedTraceStatusMessage(
                    patchTrace.Name,
                    patchTrace.VersionExpected,
                    patchTrace.VersionFound,
                    Resources.TracePatchPackageVersionLessThanExpected);
            }
            if (!string.IsNullOrEmpty(patchTrace.ReleaseExpected) &&
                !string.IsNullOrEmpty(patchTrace.ReleaseFound) &&
                !patchTrace.ReleaseExpected.Equals(patchTrace.ReleaseFound, StringComparison.Ordinal))
            {
                return BuildVersionedTraceStatusMessage(
                    patchTrace.Name,
                    patchTrace.ReleaseExpected,
                    patchTrace.ReleaseFound,
                    Resources.TracePatchPackageReleaseLessThanExpected);
            }
            return string.Empty;
        }

        static string BuildVersionedTraceStatusMessage(
            string packageName,
            string expected,
            string found,
            string warningMessage)
        {
            // Given warning "W", name "bash", found "5.0" and expected "5.1", the output is "W:",
            // then a new line with a tab and "bash", then a new line with a tab and "5.0 < 5.1".
            // The "<" is literal text; the code only checked that the two values differ.
            return string.Format(
                CultureInfo.CurrentCulture,
                "{0}:{4}\t{1}{4}\t{2} < {3}",
                warningMessage,
                packageName,
                found,
                expected,
                Environment.NewLine);
        }

        #endregion
    }
}
