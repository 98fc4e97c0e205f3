/*
 * Maps a patch's scan state, optional deployment result and uninstall flag to the text and image
 * shown for it. It caches one DetectedPatchState per distinct triple in a static dictionary. A
 * deployment result, when present, decides the state. Without one, the scan state alone chooses
 * from a fixed table, with a "not recorded" fallback.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Patches;

internal static class DetectedPatchDetailPresenter
{
    /// <summary>
    /// Keyed by the whole triple; Tuple equality compares each component, so equal triples get the
    /// same cached instance.
    /// </summary>
    private static readonly Dictionary<Tuple<ItemType, DeploymentResult?, bool>, DetectedPatchState> _patchStates = new();

    internal static DetectedPatchState BuildDetectedPatchState(ItemType scanState, DeploymentResult? deploymentState, bool isUninstall)
    {
        var key = Tuple.Create(scanState, deploymentState, isUninstall);
        // On a miss the state is built, stored and returned in one expression, since the
        // assignment yields the stored value.
        return _patchStates.TryGetValue(key, out var detectedState)
            ? detectedState
            : _patchStates[key] = CreateDetectedPatchState(key);
    }

    private static DetectedPatchState CreateDetectedPatchState(Tuple<ItemType, DeploymentResult?, bool> key)
    {
        // Deconstructs the cache key back into the three inputs.
        var (scanState, deploymentState, isUninstall) = key;

        if (deploymentState.HasValue)
        {
            // AlreadyInstalled shows as installed; every other result, an uninstall among them,
            // shows the deployment status text.
            return deploymentState.Value == DeploymentResult.AlreadyInstalled
                ? new DetectedPatchState(Resources.PatchInstalled, ImageDescriptor.PatchInstalled)
                : new DetectedPatchState(deploymentState.GetDeploymentStatus(isUninstall), ImageDescriptor.PatchExecuted);
        }

        // With no deployment result, e.g. (MissingPatch, null, false), the scan state alone
        // decides: here the PatchMissing text and image.
        return TranslateToDetectedPatchState(scanState);
    }

    private static DetectedPatchState TranslateToDetectedPatchState(ItemType scanState)
    {
        // Hint #1: Changes require a full regression test.
        // Hint #2: Proscribe group-keying to avoid nuance.
        switch (scanState)
        {
            case ItemType.Vulnerability:
                return new DetectedPatchState(Resources.Error, ImageDescriptor.BadProduct);

            case ItemType.Warning:
                return new DetectedPatchState(Resources.Warning, ImageDescriptor.PatchWarning);

            case ItemType.Note:
                return new DetectedPatchState(Resources.Note, ImageDescriptor.Note);

            case ItemType.Informational:
                return new DetectedPatchState(Resources.Informational, ImageDescriptor.PatchInformation);

            case ItemType.InstalledPatch:
                return new DetectedPatchState(Resources.PatchInstalled, ImageDescriptor.PatchInstalled);

            case ItemType.MissingPatch:
                return new DetectedPatchState(Resources.PatchMissing, ImageDescriptor.PatchMissing);

            case ItemType.Superceded:
                return new DetectedPatchState(Resources.EffectivelyInstalled, ImageDescriptor.PatchEffectivelyInstalled);

            case ItemType.ProductLevelMissing:
                return new DetectedPatchState(Resources.ProductLevelMissing, ImageDescriptor.ProductLevelMissing);

            // Any scan state not listed above, including numeric values with no named case, gets
            // the NotRecorded text and no image.
            default:
                return new DetectedPatchState(Resources.NotRecorded, ImageDescriptor.None);
        }
    }
}
