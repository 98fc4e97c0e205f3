/*
 * Wraps one row that links a patch deployment to a detected patch, along with the deployment,
 * machine and product-level objects that row refers to. A result is either created fresh for a new
 * deployment, or rebuilt by Bind from loaded rows: Bind turns each row's foreign keys into objects
 * through id dictionaries and throws InvalidDataException when any key has no match. For saving,
 * BulkInsertAsync calls PrepareForInsert on each result, which copies the current ids of the
 * related objects into the row before the persist manager writes it. Nearly every property reads
 * or writes the row directly, so a change is stored with the next insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class IndividualPatchDeployResult
    {
        /// <summary>
        /// The row itself; properties read and write through it instead of keeping copies, and
        /// PrepareForInsert returns this same instance.
        /// </summary>
        private readonly LinkDeploymentScanItemsAccessor _accessor;
        private readonly PatchDeployment _deployment;
        private readonly DetectedPatchResult _patch;
        /// <summary>
        /// Held only as an object until PrepareForInsert writes its Id into the row; Bind sets it
        /// only when the row names a positive service-pack id.
        /// </summary>
        private PatchProductLevel _deployedServicePack;

        /// <summary>
        /// Gets or sets the service pack that was applied as part of this deployment.
        /// </summary>
        public PatchProductLevel DeployedServicePack
        {
            get { return _deployedServicePack; }
            set { _deployedServicePack = value; }
        }

        /// <summary>
        /// Gets the deployment record associated with this entry.
        /// </summary>
        public PatchDeployment Deployment
        {
            get { return _deployment; }
        }

        /// <summary>
        /// Gets the detected patch associated with the deployment operation.
        /// </summary>
        public DetectedPatchResult DetectedPatchResult
        {
            get { return _patch; }
        }

        /// <summary>
        /// Gets or sets the installation end time associated with the deployment operation.
        /// </summary>
        public DateTime? InstallEnd
        {
            get { return _accessor.InstallEnd; }
            set { _accessor.InstallEnd = value; }
        }

        /// <summary>
        /// Gets or sets the installation start time associated with the deployment operation.
        /// </summary>
        public DateTime? InstallStart
        {
            get { return _accessor.InstallStart; }
            set { _accessor.InstallStart = value; }
        }

        /// <summary>
        /// Gets or sets the time current time associated with the deployment result entry.
        /// </summary>
        public DateTime? LastUpdated
        {
            get { return _accessor.DsilStatusTime; }
            set { _accessor.DsilStatusTime = value; }
        }

        /// <summary>
        /// Gets or sets the native Win32 error code of the deployment operation.
        /// </summary>
        public int? NativeCode
        {
            get { return _accessor.NativeCode; }
            set { _accessor.NativeCode = value; }
        }

        /// <summary>
        /// Gets or sets the overall state of the deployment operation.
        /// </summary>
        public DeploymentState OverallState
        {
            // Plain casts with no range check, so a stored value outside the enum gives an unnamed
            // DeploymentState rather than an error.
            get { return (DeploymentState)_accessor.OverallState; }
            set { _accessor.OverallState = (byte)value; }
        }

        /// <summary>
        /// Gets or sets the scheduled time for the deployment.
        /// </summary>
        public DateTime? ScheduledTime
        {
            get { return _accessor.DsilScheduledTime; }
            set { _accessor.DsilScheduledTime = value; }
        }

        /// <summary>
        /// Gets or sets the order the patch was deployed in the job.
        /// </summary>
        public short Sequence
        {
            get { return _accessor.Sequence; }
            set { _accessor.Sequence = value; }
        }

        /// <summary>
        /// Gets or sets the resulting state of the deployment operation.
        /// </summary>
        public DeploymentResult Status
        {
            get { return (DeploymentResult)_accessor.DsilDeployStatus; }
            set { _accessor.DsilDeployStatus = (short)value; }
        }

        /// <summary>
        /// Gets or sets the target path associated with the deployment operation.
        /// </summary>
        public string TargetPath
        {
            get { return _accessor.DsilTargetPath; }
            set { _accessor.DsilTargetPath = value; }
        }

        /// <summary>
        /// Creates a result for a new deployment; DsilID -1 marks the row as not yet persisted, and
        /// status, state and sequence start at zero. The foreign keys stay unset until
        /// PrepareForInsert fills them.
        /// </summary>
        internal IndividualPatchDeployResult(
            PatchDeployment deployment,
            DetectedPatchResult patch)
        {
            _deployment = deployment;
            _patch = patch;

            _accessor = new LinkDeploymentScanItemsAccessor
                {
                    DsilID = -1,
                    DsilDeployStatus = 0,
                    OverallState = 0,
                    Sequence = 0
                };
        }

        /// <summary>
        /// Wraps a row loaded from the database as it is; Bind uses this constructor.
        /// </summary>
        internal IndividualPatchDeployResult(
            LinkDeploymentScanItemsAccessor accessor,
            PatchDeployment deployment,
            DetectedPatchResult patch)
        {
            _accessor = accessor;
            _deployment = deployment;
            _patch = patch;
        }

        /// <summary>
        /// Rebuilds results from loaded link rows. Each row must resolve to a detected patch, that
        /// patch to a scan machine and a patch product level, and the row to a deployment. Any miss
        /// throws InvalidDataException naming the entity and the id, so one bad row stops the whole
        /// bind.
        /// </summary>
        internal static List<IndividualPatchDeployResult> Bind(
            IList<LinkDeploymentScanItemsAccessor> accessors,
            IReadOnlyList<PatchDeployment> patchDeployments,
            IReadOnlyList<DetectedPatch> detectedPatches,
            IList<ScanMachine> scanMachines,
            IReadOnlyList<PatchProductLevel> candidatePatchProductLevels)
        {
            var individualDeployResults = new List<IndividualPatchDeployResult>(accessors.Count);
            // With no rows the empty list is returned before any dictionary is built, so the other
            // inputs are never read.
            if (accessors.Count == 0)
            {
                return individualDeployResults;
            }

            // Deployments and scan machines keep only the first entry per Id, so repeated ids are
            // allowed there. Detected patches and product levels are keyed directly, and
            // ToDictionary throws ArgumentException if either list repeats an id.
            var patchDeploymentsDictionary = CreatePatchDeploymentDictionary(patchDeployments);
            var detectedPatchesDictionary = detectedPatches.ToDictionary(patch => patch.Id);
            var scanMachinesDictionary = CreateScanMachineDictionary(scanMachines);
            var patchProductLevelDictionary = candidatePatchProductLevels.ToDictionary(productLevel => productLevel.Id);

            foreach (var accessor in accessors)
            {
                DetectedPatch detectedPatch;
                if (!detectedPatchesDictionary.TryGetValue(accessor.DsilitemID, out detectedPatch))
                {
                    throw new InvalidDataException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.MissingEntityId_2,
                            "DetectedPatch",
                            accessor.DsilitemID));
                }

                ScanMachine scanMachine;
                // A patch with no MachineId fails the same way as an unknown machine id; the
                // message then carries the null id.
                if (detectedPatch.MachineId == null
                    || !scanMachinesDictionary.TryGetValue(detectedPatch.MachineId.Value, out scanMachine))
                {
                    throw new InvalidDataException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.MissingEntityId_2,
                            "ScanMachine",
                            detectedPatch.MachineId));
                }

                PatchProductLevel patchProductLevel;
                if (!patchProductLevelDictionary.TryGetValue(detectedPatch.PatchProductLevelId, out patchProductLevel))
                {
                    throw new InvalidDataException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.MissingEntityId_2,
                            "PatchProductLevel",
                            detectedPatch.PatchProductLevelId));
                }

                PatchDeployment patchDeployment;
                if (!patchDeploymentsDictionary.TryGetValue(accessor.DsilpdID, out patchDeployment))
                {
                    throw new InvalidDataException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.MissingEntityId_2,
                            "PatchDeployment",
                            accessor.DsilpdID));
                }

                // The DetectedPatchResult is built anew for each row, so two rows that point at
                // the same detected patch get separate instances.
                var patchDeployResult = new DetectedPatchResult(scanMachine, detectedPatch, patchProductLevel);
                var individualPatchDeployResult = new IndividualPatchDeployResult(accessor, patchDeployment, patchDeployResult);

                // Null, zero or negative DsilSPDeployed all mean no service pack was deployed. For
                // example, 0 leaves DeployedServicePack null, while 42 must match a candidate
                // product level with Id 42 or the bind throws.
                if (accessor.DsilSPDeployed.HasValue)
                {
                    if (accessor.DsilSPDeployed.Value > 0)
                    {
                        PatchProductLevel deployedServicePackPatchProductLevel;
                        if (!patchProductLevelDictionary.TryGetValue(accessor.DsilSPDeployed.Value, out deployedServicePackPatchProductLevel))
                        {
                            throw new InvalidDataException(
                                string.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.MissingEntityId_2,
                                    "PatchProductLevel",
                                    accessor.DsilSPDeployed.Value));
                        }

                        individualPatchDeployResult.DeployedServicePack = deployedServicePackPatchProductLevel;
                    }
                }

                individualDeployResults.Add(individualPatchDeployResult);
            }

            return individualDeployResults;
        }

        internal static Task BulkInsertAsync(
            Connection connection,
            IEnumerable<IndividualPatchDeployResult> patchDeployResults,
            CancellationToken cancellationToken)
        {
            var manager = new LinkDeploymentScanItemsPersistManager(connection);

            // Select is lazy, so PrepareForInsert runs only as the manager enumerates the results.
            // The deployment and the detected patch therefore need their real ids by then.
            return manager.BulkInsertAsync(
                patchDeployResults.Select(results => results.PrepareForInsert()),
                cancellationToken);
        }

        /// <summary>
        /// GroupBy keeps the first deployment seen for each Id, which lets ToDictionary run without
        /// hitting duplicate keys.
        /// </summary>
        private static IDictionary<int, PatchDeployment> CreatePatchDeploymentDictionary(
            IEnumerable<PatchDeployment> patchDeployments)
        {
            return patchDeployments
                .GroupBy<PatchDeployment, int>(deploymentGroup => deploymentGroup.Id)
                .Select(group => group.First())
                .ToDictionary<PatchDeployment, int>(deployment => deployment.Id);
        }

        private static IDictionary<int, ScanMachine> CreateScanMachineDictionary(IEnumerable<ScanMachine> scanMachines)
        {
            return scanMachines
                .GroupBy(pair => pair.Id)
                .Select(group => group.First())
                .ToDictionary(pair => pair.Id);
        }

        /// <summary>
        /// Writes the ids of the related detected patch and deployment into the row and returns
        /// that same row. When no service pack is set, DsilSPDeployed keeps whatever value the row
        /// already had.
        /// </summary>
        private LinkDeploymentScanItemsAccessor PrepareForInsert()
        {
            _accessor.DsilitemID = _patch.DetectedPatch.Id;
            _accessor.DsilpdID = _deployment.Id;

            if (_deployedServicePack != null)
            {
                _accessor.DsilSPDeployed = _deployedServicePack.Id;
            }

            return _accessor;
        }
    }
}
