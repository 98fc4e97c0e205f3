/*
 * Copies machine patch scan results into a ResultBatch persistence model. For each machine it
 * records the operating system from the assessed platform and registers the machine's deployments.
 * It then adds every missing and installed patch from the platform and each product, linking a
 * patch to its deployment when it carries one. The two collections last for the adapter's
 * lifetime, so a deployment or deployment result id seen in several machine results is registered
 * once. Deployments must be mapped before patches because patch linking looks deployments up by
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import.Nix
{
    internal sealed class ScanResultDataAdapter : ScanResultAdapter<PatchResultDto, ResultBatch>
    {
        /// <summary>
        /// Deployment objects by deployment id. The first object built for an id is kept and reused
        /// by later patches and machine results.
        /// </summary>
        private readonly Dictionary<Guid, PatchDeployment> _deployments;
        /// <summary>
        /// Deployment result ids already written through AddDeployment.
        /// </summary>
        private readonly HashSet<Guid> _deployResults;

        internal ScanResultDataAdapter(ResultBatch model)
            : base(model)
        {
            _deployments = new Dictionary<Guid, PatchDeployment>();
            _deployResults = new HashSet<Guid>();
        }

        internal override ResultDocumentType DocumentType => ResultDocumentType.PatchScan;

        internal override void MapResult(PatchResultDto machineResult, ScanMachine scanMachineModel)
        {
            Argument.NotNull(machineResult, nameof(machineResult));
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));

            // A machine with neither platform nor products, or whose scan failed, adds nothing.
            if ((machineResult.AssessedProducts == null && machineResult.AssessedPlatform == null) || scanMachineModel.IsScanError)
            {
                return;
            }

            _persistModel.SetOperatingSystem(scanMachineModel, machineResult.AssessedPlatform.Id);

            MapDeployments(machineResult, scanMachineModel);

            AddDetectedPatches(machineResult.AssessedPlatform, scanMachineModel);

            if (machineResult.AssessedProducts != null)
            {
                foreach (var product in machineResult.AssessedProducts)
                {
                    AddDetectedPatches(product, scanMachineModel);
                }
            }
        }

        /// <summary>
        /// No scan-level properties are copied for patch results.
        /// </summary>
        internal override void MapScanProperties(Result<PatchResultDto> result, ScanResult scan)
        {
        }

        internal override ScanType ScanType => ScanType.WindowsPatch;

        private void AddDeploymentAndImportAuditIfMissing(DeployResultDto serializedDeployment, PatchDeployment topLevelDeployment, ScanMachine scanMachine, Guid associatedScanResultId)
        {
            // Each result id is persisted once; the deployment passed with a repeated id is
            // ignored.
            if (!_deployResults.Contains(serializedDeployment.ResultId))
            {
                _deployResults.Add(serializedDeployment.ResultId);
                _persistModel.AddDeployment(topLevelDeployment, scanMachine, serializedDeployment.ResultId, associatedScanResultId);
            }
        }

        private void AddDetectedPatches(AssessedProductDto assessedProduct, ScanMachine scanMachineModel)
        {
            // Missing patches are added before installed ones. Both arrays are expected to be
            // non-null, which the serializer ensures by using empty arrays when an element is
            // absent.
            IEnumerable<DetectedPatchDto> detectedPatchesToProcess = assessedProduct.MissingPatches.Concat(assessedProduct.NotMissingAndInstalledPatches);
            foreach (var serializedPatch in detectedPatchesToProcess)
            {
                // The object returned by AddDetectedPatch is the one that deployment records
                // attach to.
                DetectedPatchResult persistedPatch = _persistModel.AddDetectedPatch(new DetectedPatchResult(scanMachineModel, ToNixDetectedPatch(serializedPatch)));
                MapPatchDeployments(serializedPatch, persistedPatch);
            }
        }

        private void AddPatchDeploymentIfMissing(DeployResultDto serializedDeployment, PatchDeployment patchDeployment)
        {
            if (!_deployments.ContainsKey(serializedDeployment.Id))
            {
                _deployments.Add(serializedDeployment.Id, patchDeployment);
            }
        }

        private static DeploymentDetectedPatchAction MapDeploymentDetectedPatchAction(PatchDeploymentActionDto action)
        {
            // The numeric action state becomes ActionState by cast, and version and release fields
            // are copied as is.
            return new DeploymentDetectedPatchAction(action.Name, action.FullName, (ActionState)action.State, action.InstalledOn, action.IsDependency)
            {
                CurrentRelease = action.CurrentRelease,
                CurrentVersion = action.CurrentVersion,
                PreviousRelease = action.PreviousRelease,
                PreviousVersion = action.PreviousVersion
            };
        }

        private void MapDeployments(PatchResultDto machineResult, ScanMachine scanMachineModel)
        {
            if (machineResult.Deployments == null)
            {
                return;
            }

            foreach (var serializedDeployment in machineResult.Deployments)
            {
                // Built fresh for every serialized deployment, taking the console id from the
                // machine's scan.
                var deployment = new PatchDeployment(serializedDeployment.Id)
                {
                    ConsoleId = scanMachineModel.Scan.ConsoleId,
                    EndedOn = serializedDeployment.EndedOn,
                    StartedOn = serializedDeployment.StartedOn,
                    IsRebootRequested = serializedDeployment.IsRebootRequested,
                    IsRebootScheduled = serializedDeployment.IsRebootScheduled,
                    UserName = serializedDeployment.DeployedBy
                };
                AddPatchDeploymentIfMissing(serializedDeployment, deployment);

                AddDeploymentAndImportAuditIfMissing(serializedDeployment,
                                                     deployment,
                                                     scanMachineModel,
                                                     machineResult.Id);
            }
        }

        private void MapPatchDeployments(DetectedPatchDto serializedPatch, DetectedPatchResult detectedPatchResult)
        {
            if (serializedPatch.PatchDeployment == null)
            {
                return;
            }
            PatchDeploymentDto patchDeployment = serializedPatch.PatchDeployment;
            // The indexer throws KeyNotFoundException unless MapDeployments registered this
            // deployment id earlier, in this or a previous machine result.
            PatchDeployment deployment = _deployments[patchDeployment.DeploymentId];
            var dpr = _persistModel.AddPatchDeployment(deployment, detectedPatchResult, patchDeployment.InstallStartedOn, patchDeployment.InstallEndedOn);
            // Completion code and optional error step are cast from their numeric forms; a null
            // ErrorStep stays null.
            dpr.CompletionCode = (CompletionCode)patchDeployment.CompletionCode;
            dpr.ErrorCode = patchDeployment.ErrorCode;
            dpr.ErrorNote = patchDeployment.ErrorNote;
            dpr.ErrorStep = (PatchDeploymentErrorStep?)patchDeployment.ErrorStep;
            // Without actions, DeploymentDetectedPatchActions is not assigned.
            if (patchDeployment.PatchDeploymentActions != null)
            {
                dpr.DeploymentDetectedPatchActions = patchDeployment.PatchDeploymentActions.Select(MapDeploymentDetectedPatchAction).ToArray();
            }
        }

        private static DetectedPatch ToNixDetectedPatch(DetectedPatchDto nixPatch)
        {
            return new DetectedPatch((InstallState)nixPatch.InstallState, nixPatch.Region, nixPatch.Id, ToPatchTrace(nixPatch.PatchTraces));
        }

        private static IReadOnlyList<PatchTrace> ToPatchTrace(IReadOnlyCollection<PatchTraceDto> dtos)
        {
            // Null or empty traces become an empty array, so DetectedPatch never receives null
            // from here.
            if (dtos == null || dtos.Count == 0)
            {
                return Array.Empty<PatchTrace>();
            }
            // The constructor takes expected values before found ones for both version and
            // release.
            return dtos.Select(item => new PatchTrace((ConclusionCode)item.ConclusionCode, item.Name, item.VersionExpected, item.VersionFound, item.ReleaseExpected, item.ReleaseFound)).ToArray();
        }
    }
}
