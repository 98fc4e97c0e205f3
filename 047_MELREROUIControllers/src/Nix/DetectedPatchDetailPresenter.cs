/*
 * Turns an install state, plus an optional deployment completion code, into the status text and
 * image shown for a detected patch. Results are memoized in a static dictionary keyed by that
 * pair, so every composite with the same pair receives the same DetectedPatchState instance. A
 * non-null completion code takes precedence and is mapped by the "current" translation. Otherwise
 * the install state is mapped by the "original" translation. Any value not listed in either switch
 * becomes NotRecorded with no image.
 */
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Properties;
using System.Collections.Generic;
using DetectedPatchState = MELRERO.UI.Controllers.Patches.DetectedPatchState;

namespace MELRERO.UI.Controllers.Nix
{
    internal static class DetectedPatchDetailPresenter
    {
        /// <summary>
        /// The key keeps the nullable code, so (Installed, null) and (Installed, Success) are
        /// separate entries even when they map to the same text.
        /// </summary>
        static readonly Dictionary<(InstallState installState,
            CompletionCode? deploymentStatus), DetectedPatchState> _patchStates =
                new Dictionary<(InstallState installState,
            CompletionCode? deploymentStatus), DetectedPatchState>();

        /// <summary>
        /// A cache miss builds the state and stores it, so later calls with the same pair skip the
        /// translation.
        /// </summary>
        internal static DetectedPatchState BuildDetectedPatchState(InstallState installState,
            CompletionCode? deploymentState)
        {
            var key = (installState, deploymentState);
            if (_patchStates.TryGetValue(key, out var patchState))
            {
                return patchState;
            }

            var createdPatchState = CreateDetectedPatchState(key);
            _patchStates[key] = createdPatchState;
            return createdPatchState;
        }

        static DetectedPatchState CreateDetectedPatchState(
            (InstallState installState, CompletionCode? deploymentState) key)
        {
            // When a code is present the install state is ignored entirely. For example,
            // (Installed, AccessIsDenied) shows AccessIsDenied with the missing-patch image.
            if (key.deploymentState != null)
            {
                return TranslateToCurrentDetectedPatchState(key.deploymentState);
            }
            return TranslateToOriginalDetectedPatchState(key.installState);
        }

        static DetectedPatchState TranslateToCurrentDetectedPatchState(
            CompletionCode? deploymentState)
        {
            // This is always true when called from CreateDetectedPatchState, which has already
            // checked for null.
            if (deploymentState.HasValue)
            {
                switch (deploymentState.Value)
                {
                    // Success is the only code that shows the installed image and RebootThenResume
                    // the only one that shows the executed image. Every other listed code uses the
                    // missing-patch image.
                    case CompletionCode.Success:
                        return new DetectedPatchState(Resources.PatchInstalled, ImageDescriptor.PatchInstalled);
                    case CompletionCode.AccessIsDenied:
                        return new DetectedPatchState(Resources.AccessIsDenied, ImageDescriptor.PatchMissing);
                    case CompletionCode.FileAlreadyExists:
                        return new DetectedPatchState(Resources.FileAlreadyExists, ImageDescriptor.PatchMissing);
                    case CompletionCode.LicenseExcludesFeature:
                        return new DetectedPatchState(Resources.LicenseExcludesFeature, ImageDescriptor.PatchMissing);
                    case CompletionCode.LicenseExpired:
                        return new DetectedPatchState(Resources.LicenseExpired, ImageDescriptor.PatchMissing);
                    case CompletionCode.LicenseSignatureUnverified:
                        return new DetectedPatchState(Resources.LicenseSignatureUnverified,
                            ImageDescriptor.PatchMissing);
                    case CompletionCode.FailedOperation:
                        return new DetectedPatchState(Resources.Failed, ImageDescriptor.PatchMissing);
                    case CompletionCode.InvalidOperation:
                        return new DetectedPatchState(Resources.Invalid, ImageDescriptor.PatchMissing);
                    case CompletionCode.ItemMissing:
                        return new DetectedPatchState(Resources.PatchMissing, ImageDescriptor.PatchMissing);
                    case CompletionCode.NotSpecified:
                        return new DetectedPatchState(Resources.NotSpecified, ImageDescriptor.PatchMissing);
                    case CompletionCode.NotSupportedForTypeOfObject:
                        return new DetectedPatchState(Resources.ItemNotSupported, ImageDescriptor.PatchMissing);
                    case CompletionCode.CatalogSignatureUnverified:
                        return new DetectedPatchState(Resources.CatalogSignatureUnverified,
                            ImageDescriptor.PatchMissing);
                    case CompletionCode.CatalogTampered:
                        return new DetectedPatchState(Resources.InvalidCatalog, ImageDescriptor.PatchMissing);
                    case CompletionCode.ItemUnsupported:
                        return new DetectedPatchState(Resources.ItemNotSupported, ImageDescriptor.PatchMissing);
                    case CompletionCode.Unsuccessful:
                        return new DetectedPatchState(Resources.ScanFailed, ImageDescriptor.PatchMissing);
                    case CompletionCode.ScanUninitialized:
                        return new DetectedPatchState(Resources.ScanUninitialized, ImageDescriptor.PatchMissing);
                    case CompletionCode.ScanBusy:
                        return new DetectedPatchState(Resources.ScanBusy, ImageDescriptor.PatchMissing);
                    case CompletionCode.RebootThenResume:
                        return new DetectedPatchState(Resources.ExecutedPendingReboot, ImageDescriptor.PatchExecuted);
                    // no default
                }
            }

            // Reached for a null code or any CompletionCode value not listed above.
            return new DetectedPatchState(Resources.NotRecorded, ImageDescriptor.None);
        }

        static DetectedPatchState TranslateToOriginalDetectedPatchState(
            InstallState installState)
        {
            switch (installState)
            {
                // Error and Failed share the same text and image.
                case InstallState.Error:
                case InstallState.Failed:
                    return new DetectedPatchState(Resources.Error, ImageDescriptor.BadProduct);
                case InstallState.NotApplicable:
                    return new DetectedPatchState(Resources.DoesNotApply, ImageDescriptor.BadProduct);
                case InstallState.PatchMissing:
                    return new DetectedPatchState(Resources.PatchMissing, ImageDescriptor.PatchMissing);
                case InstallState.Superseded:
                    return new DetectedPatchState(Resources.EffectivelyInstalled,
                        ImageDescriptor.PatchEffectivelyInstalled);
                case InstallState.Installed:
                    return new DetectedPatchState(Resources.PatchInstalled, ImageDescriptor.PatchInstalled);
                case InstallState.Informational:
                    return new DetectedPatchState(Resources.Informational, ImageDescriptor.PatchInformation);
                case InstallState.Note:
                    return new DetectedPatchState(Resources.Note, ImageDescriptor.Note);
                // no default
            }
            // Install states not listed above fall back to NotRecorded with no image.
            return new DetectedPatchState(Resources.NotRecorded, ImageDescriptor.None);
        }
    }
}
