/*
 * RescanInterpreter turns one machine's rescan result into per-item deployment statuses and
 * submits them as a single batch. CheckResultAsync builds a set of the requested scan item ids.
 * The service-pack and patch builders each emit statuses for items they can match and remove those
 * ids from that shared set. Whatever ids remain afterwards are reported as not detected. The
 * machine-level status becomes CancelledInDoubt when any item stayed in doubt, and Unknown
 * otherwise.
 */
namespace MELRERO.Engines.Workflow.Patch
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Deployment.Tracking;
    using MELRERO.Engines.Client.Patch;
    using MELRERO.Engines.Interop.Patch;
    using MELRERO.Engines.Workflow.Deployment;
    using MELRERO.Engines.ResultEntities.Patch;
    using PatchDeploymentStatus = MELRERO.Engines.ResultEntities.Patch.PatchDeploymentStatus;

    internal static class RescanInterpreter
    {
        internal static async Task<bool> CheckResultAsync(RescanMachine rescanMachine, ScanResult result, CancellationToken cancellationToken)
        {
            // The null-conditional operator short-circuits the whole chain, so a null result
            // yields null here instead of throwing. Only the first machine result is examined.
            var results = result?.ScannedMachineResults.FirstOrDefault();
            if (results == null || results.ScanResultCode != 0)
            {
                // False means the result could not be interpreted (no machine result or a nonzero
                // scan code), and nothing is submitted.
                return false;
            }

            // Build list of installIds that were not found in the result
            var requestedItemIds = new HashSet<long>(rescanMachine.RescanItems.Select(i => i.ScanItemId));
            // Both builders mutate requestedItemIds, and both run before unknownResults is
            // enumerated by ToArray below, so the leftover set excludes every id either builder
            // matched.
            var servicePackStatus = BuildServicePackStatus(results, requestedItemIds, rescanMachine.RescanItems);
            var patchStatus = BuildPatchStatus(rescanMachine, results, requestedItemIds);
            // Each unmatched id is reported with overall state Succeeded but status NotDetected.
            var unknownResults = requestedItemIds.Select(item => new PatchDeploymentStatus(item, (byte)OverallTrackerState.Succeeded, 32000, (int)TrackerStatus.NotDetected, DateTime.UtcNow));

            // Example: requested ids {1, 2, 3}, where the service pack matches 1 and a patch
            // matches 2. The result is statuses for 1 and 2 plus a NotDetected status for 3.
            var deployResults = servicePackStatus.Concat(patchStatus).Concat(unknownResults).ToArray();

            // If any item is in doubt flag the machine as cancelled in doubt, otherwise unknown
            var lastStatus = deployResults.Select(deployResult => (TrackerStatus)deployResult.Status).Any(status => status == TrackerStatus.InstallInDoubt) ? TrackerStatus.CancelledInDoubt : TrackerStatus.Unknown;

            // Communication and timeout failures are only traced, so the method still returns
            // true. Any other exception propagates to the caller.
            try
            {
                // Report result to check in
                await StatusClient.SubmitBatchAsync(new RescanStatus(rescanMachine.DeploymentUid, rescanMachine.MachineId, (byte)OverallTrackerState.Succeeded, (int)lastStatus, 32000, DateTime.UtcNow, deployResults), cancellationToken).ConfigureAwait(false);
            }
            catch (CommunicationException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }

            // True means the scan result was interpreted, not that the status submission reached
            // the server.
            return true;
        }

        /// <summary>
        /// Maps each rescanned patch found on the machine to a status, keeping only those whose
        /// product instance name matches the one recorded for the rescan item.
        /// </summary>
        private static IReadOnlyList<PatchDeploymentStatus> BuildPatchStatus(RescanMachine rescanMachine, MachineResult results, ICollection<long> deployScanItemIds)
        {
            // Patches come from both the installed and the missing lists of every product, are
            // paired with their product so its instance name is available, and are limited to
            // those flagged IsRescanItem.
            var reportablePatches = results.ProductsResult.SelectMany(product => product.NotMissingAndInstalledPatches.Concat(product.MissingPatches), (product, patch) => new { Product = product, Patch = patch }).Where(productPatch => productPatch.Patch.IsRescanItem).ToArray();
            var rescanItemsById = rescanMachine.RescanItems.ToDictionary(i => i.ScanItemId);
            var builtPatchStatus = new List<PatchDeploymentStatus>(reportablePatches.Length);

            foreach (var productPatch in reportablePatches)
            {
                var installState = productPatch.Patch.InstallState;
                var patchId = productPatch.Patch.DeployId;

                // If DeployId is not among the rescan items, deployReq stays null. Its cached
                // instance name is then null, so the patch is kept only when the scanned instance
                // name is empty.
                rescanItemsById.TryGetValue(patchId, out var deployReq);
                var overallState = OverallTrackerState.Unknown;
                var deployStatus = TrackerStatus.InstallInDoubt;
                // For an uninstall the meaning flips, so Installed counts as Failed. Any other
                // install state keeps InstallInDoubt, which makes CheckResultAsync report
                // CancelledInDoubt for the machine.
                switch (installState)
                {
                    case InstallState.Installed:
                        deployStatus = TrackerStatus.InstallSucceeded;
                        overallState = rescanMachine.IsUninstall ? OverallTrackerState.Failed : OverallTrackerState.Succeeded;
                        break;
                    case InstallState.NotInstalled:
                        deployStatus = TrackerStatus.InstallFailed;
                        overallState = rescanMachine.IsUninstall ? OverallTrackerState.Succeeded : OverallTrackerState.Failed;
                        break;
                }

                string cachedProductInstanceName = deployReq?.InstanceName;
                // Normalising an empty name to null lets it compare equal to a null cached name.
                var scannedProductInstanceName = string.IsNullOrEmpty(productPatch.Product.InstanceName) ? null : productPatch.Product.InstanceName;
                if (string.Equals(cachedProductInstanceName, scannedProductInstanceName, StringComparison.OrdinalIgnoreCase))
                {
                    builtPatchStatus.Add(new PatchDeploymentStatus(patchId, (byte)overallState, 32000, (int)deployStatus, DateTime.UtcNow));
                    deployScanItemIds.Remove(patchId);
                }
            }

            return builtPatchStatus;
        }

        /// <summary>
        /// Only rescan items carrying a service pack name are considered. Each is joined to the
        /// scanned products by product name and instance name.
        /// </summary>
        private static IReadOnlyList<PatchDeploymentStatus> BuildServicePackStatus(MachineResult result, ICollection<long> deployScanItemIds, IReadOnlyList<RescanItem> rescanItems)
        {
            var productResults = result.ProductsResult;
            // Select only SP items
            IEnumerable<RescanItem> rescanServicePacks = rescanItems.Where(deployItem => !String.IsNullOrEmpty(deployItem.DeployedServicePackName));
            // The join key compares names ordinally and case-sensitively, unlike the
            // case-insensitive instance check in BuildPatchStatus.
            var keyedServicePacks = productResults.Join(rescanServicePacks, ProductInstanceKey.Create, ProductInstanceKey.Create, (assessedProduct, deployedSp) => new { AssessedProduct = assessedProduct, DeployRequest = deployedSp });

            var resultStatus = new List<PatchDeploymentStatus>(keyedServicePacks.Count());
            foreach (var keyMatchedItem in keyedServicePacks)
            {
                // Only care if the requested and current SP are identical
                var productDetectedSp = keyMatchedItem.AssessedProduct.DetectedServicePackName;
                var requestedSp = keyMatchedItem.DeployRequest.DeployedServicePackName;
                var deployedScanItemId = keyMatchedItem.DeployRequest.ScanItemId;
                // Success requires the detected service pack to equal the requested one exactly.
                // For example, "SP2" against "sp2" is reported as InstallFailed.
                var success = String.Equals(productDetectedSp, requestedSp, StringComparison.Ordinal);
                var deployStatus = success ? TrackerStatus.InstallSucceeded : TrackerStatus.InstallFailed;
                var overallState = success ? OverallTrackerState.Succeeded : OverallTrackerState.Failed;
                resultStatus.Add(new PatchDeploymentStatus(deployedScanItemId, (byte)overallState, 32000, (int)deployStatus, DateTime.UtcNow));

                deployScanItemIds.Remove(deployedScanItemId);
            }

            return resultStatus;
        }

        /// <summary>
        /// The join key for BuildServicePackStatus; two keys are equal when both name and instance
        /// match ordinally.
        /// </summary>
        private sealed class ProductInstanceKey : IEquatable<ProductInstanceKey>
        {
            private readonly string _instance;
            private readonly string _name;

            private ProductInstanceKey(string name, string instance)
            {
                _name = name;
                _instance = instance;
            }

            public bool Equals(ProductInstanceKey other)
            {
                return ReferenceEquals(this, other)
                       || (other != null
                           && string.Equals(_name, other._name, StringComparison.Ordinal)
                           && string.Equals(_instance, other._instance, StringComparison.Ordinal));
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as ProductInstanceKey);
            }

            public override int GetHashCode()
            {
                // A null instance hashes as 0, which agrees with Equals treating two null
                // instances as equal.
                return _name.GetHashCode() ^ (_instance?.GetHashCode() ?? 0);
            }

            internal static ProductInstanceKey Create(ProductResult productScanResult)
            {
                return new ProductInstanceKey(productScanResult.ProductName, productScanResult.InstanceName);
            }

            internal static ProductInstanceKey Create(RescanItem deploySpItem)
            {
                return new ProductInstanceKey(deploySpItem.ProductName, deploySpItem.InstanceName);
            }
        }
    }
}
