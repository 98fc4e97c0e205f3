/*
 * Turns deserialized Windows patch scan results into persisted patch, product-level, deployment
 * and deployment-status records, and collects the ids a patch export needs. For each machine
 * result, MapResult first records that machine's deployments in _deployments and _deployResults.
 * It then maps every assessed product into a product level, an optional latest-service-pack entry,
 * and detected patch results. Each detected patch is linked to deployments by looking up
 * _deployments, so MapDeployments must run before MapPatchDeployments. Both collections live as
 * long as the adapter, so a deployment seen for one machine result can be reused by later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.Results;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Import.Properties;
using OperatingSystem = MELRERO.Data.Services.Machines.OperatingSystem;
using DeploymentState = MELRERO.Data.Protect.Deployments.DeploymentState;

namespace MELRERO.Services.Import.Patch
{
    /// <summary>
    /// Adapter for patch result documents; it gets _persistModel from the ScanResultAdapter base
    /// and keeps per-instance deployment state across every MapResult call.
    /// </summary>
    internal sealed class PatchResultAdapter : ScanResultAdapter<PatchResultDto, Data.Protect.Patches.Results.PatchResultBatch>
    {
        /// <summary>
        /// Deployment Id to the first PatchDeployment built for that Id; a later deployment with
        /// the same Id is not stored, so detected-patch deployment records always attach to that
        /// first instance.
        /// </summary>
        private readonly Dictionary<Guid, PatchDeployment> _deployments;
        /// <summary>
        /// Deployment ResultIds already passed to AddDeployment, so each ResultId produces one
        /// deployment and import-audit entry per adapter.
        /// </summary>
        private readonly HashSet<Guid> _deployResults;

        /// <summary>
        /// Both collections start empty and are never cleared, so their contents carry over between
        /// calls on the same instance.
        /// </summary>
        internal PatchResultAdapter(Data.Protect.Patches.Results.PatchResultBatch model)
            : base(model)
        {
            _deployments = new Dictionary<Guid, PatchDeployment>();
            _deployResults = new HashSet<Guid>();
        }

        internal override ResultDocumentType DocumentType => ResultDocumentType.Patch;

        internal override ScanType ScanType => ScanType.WindowsPatch;

        /// <summary>
        /// Get the GUIDs of all the IDs contained in a Patch ResultBatch that should be exported to 
        /// a Patch export document
        /// </summary>
        /// <param name="deserializedResultBatch">A Result Batch that has been deserialized from 
        ///                                       resolution documents</param>
        /// <returns>A collection of [ResultImportExportFilter] containing all of the GUIDs found in 
        /// the ResultBatch</returns>
        internal override ResultImportExportFilter GetAllResultImportExportIds(
            ResultBatch<PatchResultDto> deserializedResultBatch)
        {
            Argument.NotNull(deserializedResultBatch, nameof(deserializedResultBatch));
            // Union merges the shared result ids with every deployment ResultId and drops repeats;
            // the second argument maps each agent-originated deployment Id to one ResultId.
            return new ResultImportExportFilter(
                GetCommonResultImportExportIds(deserializedResultBatch)
                .Union(GetDeploymentImportExportIds(deserializedResultBatch)),
                GetDuplicateDeploymentResultIds(deserializedResultBatch));
        }

        /// <summary>
        /// Extract the deployment Ids from a given Patch ResultBatch, and prepare them for graph 
        /// traversal.
        /// </summary>
        /// <param name="deserializedResultBatch">A Patch ResultBatch that has been deserialized from 
        ///                                       resolution documents</param>
        /// <returns>A collection of result ResultIds to be exported</returns>
        private static IReadOnlyList<Guid> GetDeploymentImportExportIds(
            ResultBatch<PatchResultDto> deserializedResultBatch)
        {
            // Null ResolutionResults or Deployments lists are skipped rather than throwing;
            // repeated ResultIds stay in this array and are removed later by the Union in
            // GetAllResultImportExportIds.
            return deserializedResultBatch.Results
                .Where(patchResultDto => patchResultDto.ResolutionResults != null)
                .SelectMany(patchResultDto => patchResultDto.ResolutionResults)
                .Where(patchResultDto => patchResultDto.Deployments != null)
                .SelectMany(deployment => deployment.Deployments)
                .Select(deployResultDto => deployResultDto.ResultId)
                .ToArray();
        }

        /// <summary>
        /// Maps each deployment Id to the ResultId of its first occurrence, counting only results
        /// whose originator site is an agent. The Where is lazy and runs inside the foreach, so the
        /// ContainsKey check sees entries added earlier in the loop, and a repeated Id is skipped
        /// instead of making Add throw. Example: (A,r1), (A,r2), (B,r3) gives {A:r1, B:r3}.
        /// </summary>
        private static Dictionary<Guid, Guid> GetDuplicateDeploymentResultIds(
            ResultBatch<PatchResultDto> deserializedResultBatch)
        {
            var deploymentIdResultId = new Dictionary<Guid, Guid>();
            // The && short-circuits, so the originator URI is parsed only for results that have
            // ResolutionResults; a malformed URI string makes the Uri constructor throw
            // UriFormatException.
            foreach (var deployment in deserializedResultBatch.Results
                .Where(dto =>
                    dto.ResolutionResults != null &&
                    new Site(new Uri(dto.OriginatorSite.Uri)).IsAgent())
                .SelectMany(dto => dto.ResolutionResults
                    .Where(patchResultDto => patchResultDto.Deployments != null)
                    .SelectMany(patchResultDto => patchResultDto.Deployments
                        .Where(deployResultDto => !deploymentIdResultId.ContainsKey(deployResultDto.Id)))))
            {
                deploymentIdResultId.Add(deployment.Id, deployment.ResultId);
            }

            return deploymentIdResultId;
        }

        /// <summary>
        /// Returns early with nothing written when the result has no assessed products or the scan
        /// errored; deployments are skipped as well in that case.
        /// </summary>
        internal override void MapResult(PatchResultDto machineResult, ScanMachine scanMachineModel)
        {
            Argument.NotNull(machineResult, nameof(machineResult));
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));
            if (machineResult.AssessedProducts == null ||
                scanMachineModel.IsScanError) return;

            // Deployments are mapped before products because AddDetectedPatchResult, through
            // MapPatchDeployments, looks them up in _deployments by Id.
            MapDeployments(machineResult, scanMachineModel);

            foreach (var product in machineResult.AssessedProducts)
            {
                // When more than one product is flagged as an operating system, the last one
                // processed sets the machine's OS and language.
                if (product.IsOperatingSystem)
                {
                    _persistModel.SetOperatingSystem(
                        scanMachineModel,
                        new OperatingSystem(
                            product.Name,
                            product.CurrentProductLevel.Name,
                            product.CurrentProductLevel.Ordinal));

                    scanMachineModel.Machine.LanguageId = product.Language;
                }

                // This product level, built from the current level, is shared by the no-patch
                // branch and every detected patch of the product.
                var productLevel = _persistModel.GetOrAddProductLevel(
                    product.Name,
                    product.CurrentProductLevel.Name,
                    product.CurrentProductLevel.Ordinal,
                    product.IsCustom,
                    product.Uid,
                    product.CurrentProductLevel.Uid);

                // Runs for every product, whether or not it has detected patches, and adds the
                // latest level as its own entry when one is known.
                MapMissingServicePack(scanMachineModel, product);

                // DetectedPatches must not be null here, because Length is read directly.
                if (product.DetectedPatches.Length == 0)
                {
                    // All the products found laying around the source (datasource) that
                    // are not this well-known product need to be detected here as non-detections
                    // against this scan result. Without this mapping, you end up with results that
                    // have a missing (not null) product/service pack
                    var patch = new Data.Protect.Patches.Results.Patch(
                        productLevel.Product.Name,
                        productLevel.ServicePack.Name,
                        product.IsCustom,
                        true);

                    var productLevelResult = _persistModel.GetOrAddPatchProductLevel(
                        patch,
                        productLevel,
                        productLevel.ServicePack.Name,
                        productLevel.ServicePackUid);

                    // A current level with an ordinal is treated as a service pack level; without
                    // one, the placeholder result is Unknown.
                    var itemType = product.CurrentProductLevel.Ordinal.HasValue
                        ? ItemType.ServicePack
                        : ItemType.Unknown;

                    var detectedPatchResult = new DetectedPatchResult(
                        scanMachineModel, null, productLevelResult, itemType, product.Instance);

                    // The returned instance replaces the local one, so attributes are applied to
                    // whatever the persist model holds for this key.
                    detectedPatchResult = _persistModel.GetOrAddDetectedPatch(detectedPatchResult);
                    ApplyRequiredPatchAttributes(detectedPatchResult, product);
                }
                else
                {
                    foreach (var serializedDetectedPatch in product.DetectedPatches)
                    {
                        // A patch counts as detected when it is installed, or when it names the
                        // product's own current or latest level. Example: product "X" at level
                        // "SP1", patch BulletinId "x" and QNumber "sp1" gives true even if its
                        // state is Missing.
                        bool isPatchDetected = serializedDetectedPatch.State == InstallStateDto.Installed ||
                            IsServicePack(serializedDetectedPatch, product);

                        var patch = new Data.Protect.Patches.Results.Patch(
                            serializedDetectedPatch.BulletinId,
                            serializedDetectedPatch.QNumber,
                            serializedDetectedPatch.IsCustom,
                            isPatchDetected);

                        // The detected patch's Name and PatchUid are used for the patch product
                        // level, not the product's service pack name.
                        var patchLevel = _persistModel.GetOrAddPatchProductLevel(
                            patch, productLevel, serializedDetectedPatch.Name, serializedDetectedPatch.PatchUid);

                        AddDetectedPatchResult(scanMachineModel, serializedDetectedPatch, patchLevel, product, productLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Only the scan template id is read; when the property is absent, TemplateId becomes null.
        /// </summary>
        internal override void MapScanProperties(Result<PatchResultDto> result, ScanResult scan)
        {
            Argument.NotNull(result, nameof(result));
            Argument.NotNull(scan, nameof(scan));
            var extendedProperties = result.ExtendedProperties;
            if (extendedProperties == null) return;

            scan.TemplateId = GetOptionalProperty<int>(extendedProperties, "ScanTemplateId");
        }

        /// <summary>
        /// A file path takes precedence over a registry value, and the boolean marks which one was
        /// used. When both are null or empty, there is no trace and the detected patch is stored
        /// with a null trace.
        /// </summary>
        private static PatchTrace CreateTrace(DetectedPatchDto detectedPatch)
        {
            if (!string.IsNullOrEmpty(detectedPatch.File))
            {
                return new PatchTrace(detectedPatch.File, true);
            }

            return string.IsNullOrEmpty(detectedPatch.RegistryValue) ? null : 
                new PatchTrace(detectedPatch.RegistryValue, false);
        }

        /// <summary>
        /// Returns the value of the first property whose name matches exactly, case-sensitively. It
        /// returns null when the list is null, no property matches, or the value is null. The
        /// unboxing cast throws InvalidCastException if the stored value is a boxed type other than
        /// T.
        /// </summary>
        private static T? GetOptionalProperty<T>(
            IEnumerable<ExtendedProperty> extendedProperties, string propertyName) where T : struct
        {
            var property = extendedProperties?.FirstOrDefault(extendedProperty =>
                string.Equals(extendedProperty.Name, propertyName, StringComparison.Ordinal));
            return (T?)property?.Value;
        }

        /// <summary>
        /// Same lookup as GetOptionalProperty, but casts to string, so a non-string value throws
        /// InvalidCastException.
        /// </summary>
        private static string GetOptionalPropertyString(
            IEnumerable<ExtendedProperty> extendedProperties, string propertyName)
        {
            var property = extendedProperties?.FirstOrDefault(extendedProperty =>
                string.Equals(extendedProperty.Name, propertyName, StringComparison.Ordinal));
            return (string)property?.Value;
        }

        /// <summary>
        /// The bulletin must equal the product name, and the QNumber must equal either the current
        /// or the latest level name; all comparisons ignore case. A null LatestProductLevel only
        /// removes the second alternative.
        /// </summary>
        private static bool IsServicePack(DetectedPatchDto patch, AssessedProductLevelDto product)
        {
            return string.Equals(patch.BulletinId, product.Name, StringComparison.OrdinalIgnoreCase) &&
               (string.Equals(patch.QNumber, product.CurrentProductLevel.Name, StringComparison.OrdinalIgnoreCase) ||
               (product.LatestProductLevel != null && string.Equals(patch.QNumber, product.LatestProductLevel.Name, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// isValidProductLevel only matters for Missing: a missing item on a product with an
        /// ordinal becomes ServicePack, otherwise Unknown. Values not listed throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static ItemType MapInstallState(InstallStateDto installState, bool isValidProductLevel)
        {
            switch (installState)
            {
                case InstallStateDto.Invalid: return ItemType.Unknown;
                case InstallStateDto.Missing: return isValidProductLevel ? ItemType.ServicePack : ItemType.Unknown;
                case InstallStateDto.Installed: return ItemType.Patch;
                case InstallStateDto.UnknownPatch: return ItemType.UnknownPatch;
                case InstallStateDto.Superseded: return ItemType.Superseded;
                case InstallStateDto.ObsoletedServicePack: return ItemType.ObsoleteServicePack;
                case InstallStateDto.ValidServicePack: return ItemType.ValidServicePack;
                case InstallStateDto.UnmanagedPatch: return ItemType.UnmanagedPatch;
                default: throw new ArgumentOutOfRangeException(nameof(installState), installState, Resources.InstallStateIsOutOfRange);
            }
        }

        /// <summary>
        /// Builds one detected patch result with its trace and item type, merges it into the
        /// persist model, then copies its attributes and links its deployments.
        /// </summary>
        private void AddDetectedPatchResult(
            ScanMachine scanMachine,
            DetectedPatchDto serializedDetectedPatch,
            PatchProductLevel patchLevel,
            AssessedProductLevelDto assessedProduct,
            ProductLevel productLevel)
        {
            var trace = CreateTrace(serializedDetectedPatch);
            // A current level with an ordinal counts as a valid product level for MapInstallState.
            var itemType = MapInstallState(serializedDetectedPatch.State, assessedProduct.CurrentProductLevel.Ordinal != null);
            var detectedPatchResult = new DetectedPatchResult(
                scanMachine, trace, patchLevel, itemType, assessedProduct.Instance);

            // Attributes and deployments below go onto the instance returned here, not the one
            // just constructed.
            detectedPatchResult = _persistModel.GetOrAddDetectedPatch(detectedPatchResult);

            ApplyAllPatchAttributes(detectedPatchResult, serializedDetectedPatch, assessedProduct);
            // productLevel is the product's current level; it is the base for any deployed service
            // pack name on the linked deployments.
            MapPatchDeployments(serializedDetectedPatch, detectedPatchResult, productLevel);
        }

        private static void ApplyAllPatchAttributes(
            DetectedPatchResult detectedPatchResult,
            DetectedPatchDto serializedDetectedPatch, 
            AssessedProductLevelDto productLevel)
        {
            // Language is set first, so it is applied even though the other attributes come from
            // the DTO.
            ApplyRequiredPatchAttributes(detectedPatchResult, productLevel);

            var detectedPatch = detectedPatchResult.DetectedPatch;
            detectedPatch.ActualTrace = serializedDetectedPatch.ActualVersion;
            detectedPatch.ExpectedTrace = serializedDetectedPatch.ExpectedVersion;
            // The enum is converted by numeric value, so both enums must keep matching underlying
            // values.
            detectedPatch.EvidenceRule = (MELRERO.Data.Protect.Patches.Results.EvidenceRule)serializedDetectedPatch.EvidenceRule;
            detectedPatch.InstalledBy = serializedDetectedPatch.InstalledBy;
            // A null InstalledOn in the DTO keeps the date already on the detected patch, which
            // matters when GetOrAddDetectedPatch returned an existing entry.
            detectedPatch.InstalledOn = serializedDetectedPatch.InstalledOn ?? detectedPatch.InstalledOn;
            // None stores no id; any other status stores its numeric enum value as a short.
            detectedPatch.StatusMessageId = serializedDetectedPatch.StatusMessage == PatchStatusMessageDto.None
                ? default(short?)
                : (short)serializedDetectedPatch.StatusMessage;
            // The detection script message wins when present. Otherwise the Note is used only when
            // there is no status code, else the message is null. Example: empty script message,
            // status None, Note "n" gives "n"; the same with any other status gives null.
            detectedPatch.StatusMessage = !string.IsNullOrEmpty(serializedDetectedPatch.DetectionScriptMessage)
                ? serializedDetectedPatch.DetectionScriptMessage
                : serializedDetectedPatch.StatusMessage == PatchStatusMessageDto.None
                    ? serializedDetectedPatch.Note
                    : null;
        }

        private static void ApplyRequiredPatchAttributes(
            DetectedPatchResult detectedPatchResult, AssessedProductLevelDto productLevel)
        {
            detectedPatchResult.DetectedPatch.LanguageId = productLevel.Language;
        }

        /// <summary>
        /// Adds the deployment and its audit link once per ResultId. associatedScanResultId is the
        /// machine result's Id, so a repeated ResultId from a later machine result keeps the first
        /// association.
        /// </summary>
        private void AddDeploymentAndImportAuditIfMissing(
            DeployResultDto serializedDeployment, PatchDeployment topLevelDeployment,
            ScanMachine scanMachine, Guid associatedScanResultId)
        {
            if (!_deployResults.Contains(serializedDeployment.ResultId))
            {
                _deployResults.Add(serializedDeployment.ResultId);
                _persistModel.AddDeployment(
                    topLevelDeployment, scanMachine, serializedDeployment.ResultId, associatedScanResultId);
            }
        }

        /// <summary>
        /// First instance wins; a later deployment with the same Id is not stored.
        /// </summary>
        private void AddPatchDeploymentIfMissing(
            DeployResultDto serializedDeployment, PatchDeployment patchDeployment)
        {
            if (!_deployments.ContainsKey(serializedDeployment.Id))
            {
                _deployments.Add(serializedDeployment.Id, patchDeployment);
            }
        }

        /// <summary>
        /// Returns null when the deployment names no service pack. Otherwise it builds a product
        /// level for the same product using the current level's ordinal and service pack Uid with
        /// the deployed name, and wraps it in a patch product level with no uid.
        /// </summary>
        private PatchProductLevel GetServicePackProductLevel(
            PatchDeploymentDto serializedDeployment, ProductLevel productLevel)
        {
            var deployedServicePackName = serializedDeployment.DeployedServicePackName;
            if (string.IsNullOrEmpty(deployedServicePackName)) return null;

            var product = productLevel.Product;
            var deploymentProductLevel = _persistModel.GetOrAddProductLevel(
                product.Name,
                deployedServicePackName,
                productLevel.Ordinal,
                product.IsCustom,
                product.Uid,
                productLevel.ServicePackUid);

            return _persistModel.GetOrAddPatchProductLevel(
                new Data.Protect.Patches.Results.Patch(
                    product.Name,
                    deployedServicePackName,
                    product.IsCustom,
                    true),
                deploymentProductLevel,
                serializedDeployment.DeployedServicePackName,
                null);
        }

        /// <summary>
        /// Null Deployments means there is nothing to record for this machine.
        /// </summary>
        private void MapDeployments(PatchResultDto machineResult, ScanMachine scanMachineModel)
        {
            if (machineResult.Deployments == null)
            {
                return;
            }

            foreach (var serializedDeployment in machineResult.Deployments)
            {
                // A new PatchDeployment is built on every iteration, even when its Id was already
                // seen; enum fields are converted by numeric value.
                var patchDeployment = new PatchDeployment
                {
                    Uid = serializedDeployment.Id,
                    ConsoleId = scanMachineModel.Scan.ConsoleId,
                    Date = serializedDeployment.Ended,
                    DeployedBy = serializedDeployment.DeployedBy,
                    DeploymentType = (DeploymentType)serializedDeployment.DeployType,
                    DialogDescription = serializedDeployment.DialogDescription,
                    DialogTitle = serializedDeployment.DialogTitle,
                    InstallDate = serializedDeployment.ScheduledInstall,
                    IsUninstall = serializedDeployment.IsUninstall,
                    RemoveTempFiles = serializedDeployment.RemoveTempFiles,
                    ShowDialog = serializedDeployment.ShowDialog,
                    ShutdownIis = serializedDeployment.ShutdownIis,
                    ShutdownSqlServer = serializedDeployment.ShutdownSql,
                    TrackerMessages = serializedDeployment.ShowTrackerMessages,
                    SourceType = serializedDeployment.Source,
                    StageDate = serializedDeployment.StageDate,
                    StageType = (StageType)serializedDeployment.StageType,
                    Name = GetOptionalPropertyString(serializedDeployment.ExtendedProperties, "DeploymentName"),
                    TemplateName = GetOptionalPropertyString(serializedDeployment.ExtendedProperties, "DeployTemplateName"),

                    // these values have no direct mapping, but the relationship is easy enough to infer
                    ReportsEmailed = GetOptionalProperty<bool>(serializedDeployment.ExtendedProperties, "IsDeployReportEmailed") ?? false
                };

                // Reboot settings are optional; when a block is null, the matching reboot fields
                // keep their default values.
                var serializedPreDeploy = serializedDeployment.PreDeployReboot;
                if (serializedPreDeploy != null)
                {
                    BindPreDeploy(patchDeployment, serializedPreDeploy);
                }

                var serializedPostDeploy = serializedDeployment.PostDeployReboot;
                if (serializedPostDeploy != null)
                {
                    BindPostDeploy(patchDeployment, serializedPostDeploy);
                }

                // The deployment is registered by Id before detected patches are mapped, so later
                // MapPatchDeployments lookups for this Id succeed.
                AddPatchDeploymentIfMissing(serializedDeployment, patchDeployment);
                AddDeploymentAndImportAuditIfMissing(serializedDeployment, patchDeployment, scanMachineModel, machineResult.Id);

                // Status rows reference this iteration's PatchDeployment instance, which may
                // differ from the one kept in _deployments for the same Id.
                if (serializedDeployment.MachineDeploymentStatuses != null)
                {
                    foreach (var serializedStatus in serializedDeployment.MachineDeploymentStatuses)
                    {
                        // Each status row is added without a duplicate check, so repeated statuses
                        // in the input are all passed to the persist model.
                        var overallState = (DeploymentState)serializedStatus.OverallState;
                        _persistModel.AddMachineDeploymentStatusResult(new MachineDeploymentStatusResult(
                            scanMachineModel, patchDeployment, (DeploymentResult)serializedStatus.Status, serializedStatus.StatusTime, overallState, serializedStatus.Sequence)
                        {
                            Message = serializedStatus.Message,
                            NativeCode = serializedStatus.NativeCode
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Copies the post-deploy reboot configuration onto the RebootAfter fields, converting the
        /// enums by numeric value.
        /// </summary>
        private static void BindPostDeploy(PatchDeployment patchDeployment, RebootConfigurationDto postDeploy)
        {
            patchDeployment.RebootAfterDialogSeconds = postDeploy.SystemDialogSeconds;
            patchDeployment.RebootAfterEarliestTime = postDeploy.Scheduled;
            patchDeployment.RebootAfterExtendMinutes = postDeploy.ExtendIncrementMinutes;
            patchDeployment.RebootAfterLatestTime = postDeploy.ForceAt;
            patchDeployment.RebootAfterInitialMinutes = postDeploy.InitialMinutes;
            patchDeployment.RebootAfterMaxMinutes = postDeploy.MaxMinutes;
            patchDeployment.RebootAfterSafeOptions = (RebootInteractionOptions)postDeploy.Interaction;
            patchDeployment.RebootAfterWhen = (RebootWhenOption)postDeploy.When;
        }

        /// <summary>
        /// Copies the pre-deploy reboot configuration onto the RebootBefore fields, converting the
        /// enums by numeric value.
        /// </summary>
        private static void BindPreDeploy(PatchDeployment patchDeployment, RebootConfigurationDto preDeploy)
        {
            patchDeployment.RebootBeforeDialogSeconds = preDeploy.SystemDialogSeconds;
            patchDeployment.RebootBeforeExtendMinutes = preDeploy.ExtendIncrementMinutes;
            patchDeployment.RebootBeforeLatestTime = preDeploy.ForceAt;
            patchDeployment.RebootBeforeInitialMinutes = preDeploy.InitialMinutes;
            patchDeployment.RebootBeforeMaxMinutes = preDeploy.MaxMinutes;
            patchDeployment.RebootBeforeSafeOptions = (RebootInteractionOptions)preDeploy.Interaction;
            patchDeployment.RebootBeforeWhen = (RebootWhenOption)preDeploy.When;
        }

        /// <summary>
        /// Adds an entry for the product's latest known level, but only when a latest level exists
        /// and the current level has an ordinal. The entry is stored as a Patch item with no trace,
        /// and its Patch is built with true in the position the detected path fills with
        /// isPatchDetected.
        /// </summary>
        private void MapMissingServicePack(ScanMachine scanMachineModel,
            AssessedProductLevelDto assessedProduct)
        {
            var latestProductLevel = assessedProduct.LatestProductLevel;
            if (latestProductLevel == null || !assessedProduct.CurrentProductLevel.Ordinal.HasValue)
                return;

            var productLevel = _persistModel.GetOrAddProductLevel(
                assessedProduct.Name,
                latestProductLevel.Name,
                latestProductLevel.Ordinal,
                assessedProduct.IsCustom,
                assessedProduct.Uid,
                latestProductLevel.Uid);

            var patch = new Data.Protect.Patches.Results.Patch(
                assessedProduct.Name,
                latestProductLevel.Name,
                assessedProduct.IsCustom,
                true);

            var productLevelResult = _persistModel.GetOrAddPatchProductLevel(
                patch, productLevel, latestProductLevel.Name, latestProductLevel.Uid);

            var detectedPatchResult = new DetectedPatchResult(
                scanMachineModel, null, productLevelResult, ItemType.Patch, assessedProduct.Instance);

            detectedPatchResult = _persistModel.GetOrAddDetectedPatch(detectedPatchResult);
            ApplyRequiredPatchAttributes(detectedPatchResult, assessedProduct);
        }

        /// <summary>
        /// Links each deployment listed on a detected patch to that patch's result and copies
        /// per-patch install details. Null PatchDeployments means no links.
        /// </summary>
        private void MapPatchDeployments(
            DetectedPatchDto serializedPatch,
            DetectedPatchResult detectedPatchResult,
            ProductLevel productLevel)
        {
            if (serializedPatch.PatchDeployments == null)
            {
                return;
            }

            foreach (var serializedDeployment in serializedPatch.PatchDeployments)
            {
                // The indexer throws KeyNotFoundException if no deployment with this Id was
                // registered by MapDeployments on this adapter.
                var deployment = _deployments[serializedDeployment.DeploymentId];

                var deployResult = _persistModel.AddPatchDeployment(deployment, detectedPatchResult);
                // Null when the deployment carries no service pack name; otherwise it is a patch
                // product level built from the current product level.
                deployResult.DeployedServicePack = GetServicePackProductLevel(serializedDeployment, productLevel);
                // Status and overall state are enum conversions by numeric value, matching the
                // casts used for machine deployment statuses.
                deployResult.Status = (DeploymentResult)serializedDeployment.DeployStatus;
                deployResult.InstallEnd = serializedDeployment.InstallEnd;
                deployResult.InstallStart = serializedDeployment.InstallStart;
                deployResult.LastUpdated = serializedDeployment.LastUpdated;
                deployResult.NativeCode = serializedDeployment.NativeCode;
                deployResult.OverallState = (DeploymentState)serializedDeployment.OverallState;
                deployResult.ScheduledTime = serializedDeployment.ScheduledTime;
                deployResult.Sequence = serializedDeployment.Sequence;
                deployResult.TargetPath = serializedDeployment.TargetPath;
            }
        }
    }
}
