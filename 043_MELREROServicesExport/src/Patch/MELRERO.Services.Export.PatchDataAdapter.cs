/*
 * Turns the scan and deployment records of one scanned machine into a PatchResultDto for export,
 * taking shared lookups and the PatchExportModel from a PatchResultDataAdapter.
 * FindSpecializedScanData keeps the machine's detected patches, records the latest service pack
 * per product and groups the remaining patches by product level and SQL instance.
 * FindSpecializedDeploymentData adds the machine's per-patch deploy results to the same groups and
 * builds one deploy result per deployment. Both fill a cache holding one DetectedPatchDto per
 * detected patch id, so deployment data lands on the DTOs the scan created. CreatePatchResult runs
 * last and reads this state to emit one assessed product per group plus an operating-system entry,
 * then appends deployments known only from an audit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Export.Patch;

namespace MELRERO.Services.Export.Patch
{
  /// <summary>
  /// An instance is bound to the machine passed to its constructor and builds up state for it
  /// across calls, so the order of calls matters.
  /// </summary>
  internal sealed class PatchDataAdapter
  {
    private readonly PatchResultDataAdapter _patchResultDataAdapter;
    private readonly ScanMachineModel _scanMachineModel;
    /// <summary>
    /// Null until FindSpecializedDeploymentData finds deploy results for this machine;
    /// AddEmptyDeployments may create or extend it later.
    /// </summary>
    private List<DeployResultDto> _deployResultDtos;
    /// <summary>
    /// Set by FindSpecializedScanData; CreatePatchResult searches it for the operating system's
    /// missing service pack, so the scan step has to run first.
    /// </summary>
    private IList<DetectedPatch> _detectedPatches;
    /// <summary>
    /// Key and value are the same object, so a freshly built, equal key retrieves the stored
    /// instance, which collects the detected patches of one product level and SQL instance.
    /// </summary>
    private readonly Dictionary<ProductLevelSqlInstance, ProductLevelSqlInstance> _detectedPatchByPatchProductLevelSqlInstance =
      new Dictionary<ProductLevelSqlInstance, ProductLevelSqlInstance>();
    /// <summary>
    /// DTO cache by detected patch id, so the scan and deployment steps share one DTO per patch and
    /// CreatePatchResult selects them by id.
    /// </summary>
    private readonly Dictionary<long, DetectedPatchDto> _detectedPatchDto = new Dictionary<long, DetectedPatchDto>();
    /// <summary>
    /// Maps a product id to the PatchProductLevelId of its first missing service pack; a product
    /// with no entry gets no LatestProductLevel.
    /// </summary>
    private readonly Dictionary<int, int> _latestServicePackProductToProductLevelMapping = new Dictionary<int, int>();
    /// <summary>
    /// Uids of the deployments referenced by mapped per-patch results, filled in
    /// MapPatchDeployments.
    /// </summary>
    private readonly HashSet<Guid> _referencedDeploymentGuids = new HashSet<Guid>();

    internal PatchDataAdapter(
      PatchResultDataAdapter patchResultDataAdapter,
      ScanMachineModel scanMachineModel)
    {
      _patchResultDataAdapter = patchResultDataAdapter;
      _scanMachineModel = scanMachineModel;
    }

    /// <summary>
    /// Null when the data adapter has no export model; both Find methods then return without
    /// collecting anything.
    /// </summary>
    private PatchExportModel PatchExportModel
    {
      get
      {
        return _patchResultDataAdapter.PatchExportModel;
      }
    }

    /// <summary>
    /// Reads the state gathered by FindSpecializedScanData and FindSpecializedDeploymentData, so it
    /// should run after both of them.
    /// </summary>
    internal PatchResultDto CreatePatchResult()
    {
      var patchResultDto = new PatchResultDto();
      var productLevelSqlInstances = new Dictionary<ProductLevelSqlInstance, AssessedProductLevelDto>();
      // Stays null when the machine has no OS id or the id has no product level mapping; the
      // Equals test in the loop below then compares against null.
      ProductLevel osProductLevel = null;
      if (_scanMachineModel.OsId != null)
      {
        if (_patchResultDataAdapter.ProductLevelMapping.TryGetValue(_scanMachineModel.OsId.Value, out osProductLevel))
        {
          var operatingSystem = new AssessedProductLevelDto
          {
            IsCustom = osProductLevel.Product.IsCustom,
            IsOperatingSystem = true,
            Name = osProductLevel.Product.Name,
            Uid = osProductLevel.Product.Uid,
            CurrentProductLevel = _patchResultDataAdapter.FindServicePack(osProductLevel),
            LatestProductLevel = FindLatestServicePack(osProductLevel),
            DetectedPatches = Array.Empty<DetectedPatchDto>()
          };
          // Only the OS language comes from the scan here: a missing service pack for the same
          // product as the OS supplies it, and this entry keeps no detected patches.
          var applicableMissingServicePack = _detectedPatches.FirstOrDefault(
            candidateServicePack => IsApplicableMissingServicePack(candidateServicePack, osProductLevel));
          if (applicableMissingServicePack != null)
          {
            operatingSystem.Language = applicableMissingServicePack.LanguageId;

          }
          // Keyed by the OS product level id with a null SQL instance. The groups use the same
          // kind of id, so a group for that level without a SQL instance lands on this entry in
          // the loop and overwrites its fields. For example, with OS level 5, a group for level 5
          // and no instance reuses this entry, and the Equals test keeps IsOperatingSystem true.
          productLevelSqlInstances.Add(CreatePatchProductLevelSqlInstance(osProductLevel.Id), operatingSystem);
        }
      }

      foreach (var productLevelSqlInstance in _detectedPatchByPatchProductLevelSqlInstance.Values)
      {
        var detectedPatches = productLevelSqlInstance.DetectedPatchs;
        // Each stored group was created with at least one patch, so First always finds one; that
        // patch's product level, language and SQL instance stand for the whole group.
        var detectedPatch = detectedPatches.First();
        var patchProductLevel = FindPatchProductLevel(detectedPatch);
        if (productLevelSqlInstances.TryGetValue(productLevelSqlInstance, out var assessedProductLevel) == false)
        {
          assessedProductLevel = new AssessedProductLevelDto();
          productLevelSqlInstances.Add(productLevelSqlInstance, assessedProductLevel);
        }

        assessedProductLevel.IsCustom = patchProductLevel.ProductLevel.Product.IsCustom;
        assessedProductLevel.IsOperatingSystem = patchProductLevel.ProductLevel.Equals(osProductLevel);
        assessedProductLevel.Language = detectedPatch.LanguageId;
        assessedProductLevel.Name = patchProductLevel.ProductLevel.Product.Name;
        assessedProductLevel.Uid = patchProductLevel.ProductLevel.Product.Uid;
        assessedProductLevel.CurrentProductLevel = _patchResultDataAdapter.FindServicePack(patchProductLevel.ProductLevel);
        assessedProductLevel.Instance = detectedPatch.SqlInstance;
        assessedProductLevel.LatestProductLevel = FindLatestServicePack(patchProductLevel.ProductLevel);

        // Maps detected patches to corresponding DetectedPatchDto for a SQL Server Patch Product Level instance, by matching patch IDs and returning an array of DetectedPatchDto.
        var patchIds = detectedPatches.Select(patch => patch.Id).Distinct().ToArray();
        // Distinct stops a patch that was added by both the scan and the deployment step from
        // appearing twice; the Join output follows the dictionary's order, not the order of
        // patchIds.
        assessedProductLevel.DetectedPatches = _detectedPatchDto
          .Join(patchIds, pair => pair.Key, candidateId => candidateId, (pair, id) => pair.Value).ToArray();
      }

      patchResultDto.AssessedProducts = productLevelSqlInstances.Values.ToArray();

      // May create or extend _deployResultDtos, so it has to run before the check below.
      AddEmptyDeployments();

      // When no deployments exist, Deployments is left unset instead of being given an empty
      // array.
      if (_deployResultDtos != null && _deployResultDtos.Count != 0)
        patchResultDto.Deployments = _deployResultDtos.ToArray();

      return patchResultDto;
    }

    /// <summary>
    /// Adds the deployments to this machine that have a deployment result audit but are not yet in the deployments result,
    /// such as deployments without any individual patch deploy results.
    /// </summary>
    private void AddEmptyDeployments()
    {
      var patchExportModel = _patchResultDataAdapter.PatchExportModel;
      if (patchExportModel.PatchDeployments.Count == 0)
        return;

      // ResultIds already exported; when there are no earlier deploy results, nothing is excluded.
      var ids = _deployResultDtos?.Select(dto => dto.ResultId) ?? Array.Empty<Guid>();

      // Document ids of this machine's deployment result audits that are not yet exported; Except
      // also drops repeated ids. With ResultIds {A} and audits A and B, only B remains.
      var invariableResultExports = patchExportModel.ResultImportExports.Where(IsDeployment).Select(audit => audit.DocumentId).Except(ids);
      // Each remaining document id is joined back to its audits to read the deployment id from
      // EntityId2, and an audit without one is joined on -1. The deployments with that id follow,
      // so if audit B has EntityId2 7, deployment 7 is added.
      var patchDeployments = patchExportModel.ResultImportExports.Join(
        invariableResultExports,
        export => export.DocumentId,
        uid => uid,
        (export, guid) => export.EntityId2 ?? -1)
        .Join(
          patchExportModel.PatchDeployments,
          id => id,
          deploy => deploy.Id,
          (i, deployment) => deployment)
        .ToArray();

      if (patchDeployments.Length == 0)
        return;

      // Keeps the results found by FindSpecializedDeploymentData and appends the new ones after
      // them.
      _deployResultDtos = _deployResultDtos ?? new List<DeployResultDto>();
      foreach (var deployResultDto in patchDeployments.Select(ToDeployResultDto))
        _deployResultDtos.Add(deployResultDto);
    }

    /// <summary>
    /// Collects the per-patch deploy results for this machine. Patches are grouped by patch product
    /// level and SQL instance so each group is merged into a single product-level and SQL-instance entry.
    /// </summary>
    internal void FindSpecializedDeploymentData()
    {
      if (PatchExportModel == null)
        return;

      // Keeps only the deploy results whose detected patch belongs to this machine.
      var certainPatchDeployResults = PatchExportModel.IndividualPatchDeployResults
          .Where(dp =>
            dp.DetectedPatchResult.DetectedPatch.MachineId == _scanMachineModel.ScanMachineId).ToArray();

      if (certainPatchDeployResults.Length == 0)
        return;

      // One DeployResultDto per distinct deployment Uid; this replaces any earlier list.
      _deployResultDtos = FindDeployResults(certainPatchDeployResults);

      // Grouping is by PatchProductLevelId and SQL instance, but the dictionary key is the resolved product level
      // id plus SQL instance, so several groups can land in one existing entry.
      foreach (var certainPatchDeployResult in certainPatchDeployResults.GroupBy(result => new { result.DetectedPatchResult.DetectedPatch.PatchProductLevelId, result.DetectedPatchResult.DetectedPatch.SqlInstance }))
      {
        var patch = certainPatchDeployResult.First().DetectedPatchResult.DetectedPatch;

        //if the product level has already been exported - we want all the deployments whether they deployed this patch or not to be added to the same
        //product level.  
        var patchProductLevelSqlInstance = CreatePatchProductLevelSqlInstance(patch);
        if (_detectedPatchByPatchProductLevelSqlInstance.ContainsKey(patchProductLevelSqlInstance))
        {
          // Patches are added as they come, repeated ids included; CreatePatchResult later removes
          // repeats with Distinct.
          _detectedPatchByPatchProductLevelSqlInstance[patchProductLevelSqlInstance].Add(
            certainPatchDeployResult.Select(p => p.DetectedPatchResult.DetectedPatch));
        }
        else
        {
          // A new entry receives only one patch per id.
          var detectedPatches =
            certainPatchDeployResult.Select(pd => pd.DetectedPatchResult.DetectedPatch).GroupBy(patch1 => patch1.Id)
                .Select(grp => grp.First());
          patchProductLevelSqlInstance.Add(detectedPatches);

          _detectedPatchByPatchProductLevelSqlInstance.Add(
            patchProductLevelSqlInstance, patchProductLevelSqlInstance);
        }

        // Attaches the group's deploy results to the cached DTOs, and creates DTOs for patches the
        // scan step did not map.
        MapDetectedPatchDeployment(certainPatchDeployResult.ToList());
      }
    }

    /// <summary>
    /// Has to run before CreatePatchResult, which reads _detectedPatches and the service pack
    /// mapping set here.
    /// </summary>
    internal void FindSpecializedScanData()
    {
      if (PatchExportModel == null)
        return;

      _detectedPatches = PatchExportModel.DetectedPatches
        .Where(patch => patch.MachineId == _scanMachineModel.ScanMachineId).ToList();

      if (_detectedPatches.Count == 0)
        return;

      // Runs first so the latest service pack for each product is known before any product level
      // is reported.
      MapMissingServicePacks(_detectedPatches);

      // Missing service packs never become a group or a DetectedPatchDto; they only feed
      // LatestProductLevel and the OS language.
      var machineDetectedPatches = _detectedPatches.Where(dp => dp.InstallState != ItemType.MissingServicePack);
      foreach (var detectedPatch in machineDetectedPatches)
      {
        var patchProductLevelSqlInstance = CreatePatchProductLevelSqlInstance(detectedPatch);
        if (_detectedPatchByPatchProductLevelSqlInstance.ContainsKey(patchProductLevelSqlInstance))
        {
          _detectedPatchByPatchProductLevelSqlInstance[patchProductLevelSqlInstance].Add(detectedPatch);
        }
        else
        {
          patchProductLevelSqlInstance.Add(detectedPatch);
          _detectedPatchByPatchProductLevelSqlInstance.Add(patchProductLevelSqlInstance, patchProductLevelSqlInstance);
        }
        // Creates the cached DTO unless the deployment step already made one.
        MapDetectedPatch(detectedPatch);
      }
    }

    #region Private Methods

    /// <summary>
    /// Keys on the resolved ProductLevel id rather than PatchProductLevelId, so patch product
    /// levels that share one product level also share one key.
    /// </summary>
    private ProductLevelSqlInstance CreatePatchProductLevelSqlInstance(DetectedPatch patch)
    {
      return new ProductLevelSqlInstance(FindPatchProductLevel(patch).ProductLevel.Id, patch.SqlInstance);
    }

    /// <summary>
    /// The null SQL instance is used only for the operating-system entry.
    /// </summary>
    private static ProductLevelSqlInstance CreatePatchProductLevelSqlInstance(int patchProductLevelId)
    {
      return new ProductLevelSqlInstance(patchProductLevelId, null);
    }

    /// <summary>
    /// Returns null for no results. Otherwise the first Deployment seen for each distinct Uid
    /// becomes a DeployResultDto, in first-seen order.
    /// </summary>
    private List<DeployResultDto> FindDeployResults(ICollection<IndividualPatchDeployResult> individualPatchDeployResults)
    {
      if (individualPatchDeployResults.Count == 0)
        return null;

      //these patchdeployments were added via the individual patch deploy results
      var usedPatchDeployments =
        individualPatchDeployResults.GroupBy(uid => uid.Deployment.Uid).Select(g => g.First().Deployment);
      return usedPatchDeployments.Select(ToDeployResultDto).ToList();

    }

    /// <summary>
    /// Uses the indexer directly, so the id has to be present in PatchProductLevelIdMapping.
    /// </summary>
    private PatchProductLevel FindPatchProductById(int patchProductId)
    {
      return _patchResultDataAdapter.PatchProductLevelIdMapping[patchProductId];
    }

    /// <summary>
    /// If product 12 was mapped to patch product level 340, the result carries that level's service
    /// pack name, ordinal and ServicePackUid; an unmapped product returns null.
    /// </summary>
    private ServicePackDto FindLatestServicePack(ProductLevel candidateProductLevel)
    {
      if (_latestServicePackProductToProductLevelMapping.TryGetValue(candidateProductLevel.Product.Id, out var productLevelId) == false)
        return null;

      var productLevel = FindPatchProductById(productLevelId).ProductLevel;
      return new ServicePackDto { Name = productLevel.ServicePack.Name, Ordinal = productLevel.Ordinal, Uid = productLevel.ServicePackUid };
    }

    private PatchProductLevel FindPatchProductLevel(DetectedPatch detectedPatch)
    {
      return FindPatchProductById(detectedPatch.PatchProductLevelId);
    }

    /// <summary>
    /// Only the first missing service pack for each product is recorded; later ones for that
    /// product are ignored, which also keeps Add from meeting a duplicate key.
    /// </summary>
    private void MapMissingServicePacks(IEnumerable<DetectedPatch> detectedPatches)
    {

      //there is only one of these per patch line
      var applicableMissingServicePacks =
        detectedPatches.Where(dp => dp.InstallState == ItemType.MissingServicePack);

      foreach (var missingServicePack in applicableMissingServicePacks)
      {
        var productLevel = FindPatchProductLevel(missingServicePack).ProductLevel;
        if (_latestServicePackProductToProductLevelMapping.ContainsKey(productLevel.Product.Id) == false)
        {
          _latestServicePackProductToProductLevelMapping.Add(productLevel.Product.Id, missingServicePack.PatchProductLevelId);
        }
      }
    }

    /// <summary>
    /// True for a missing service pack of the same product as the OS, whatever its product level.
    /// </summary>
    private bool IsApplicableMissingServicePack(DetectedPatch candidateServicePack, ProductLevel osProductLevel)
    {
      return candidateServicePack.InstallState == ItemType.MissingServicePack &&
        osProductLevel.Product.Id == FindPatchProductLevel(candidateServicePack).ProductLevel.Product.Id;
    }

    /// <summary>
    /// Matches deployment result audits whose EntityId1 is this scan machine.
    /// </summary>
    private bool IsDeployment(ResultImportExport audit)
    {
      return audit.DocumentType == ResultDocumentType.PatchingDeploymentResult && audit.EntityId1 == _scanMachineModel.ScanMachineId;
    }

    /// <summary>
    /// Returns null when no deployed service pack level is given.
    /// </summary>
    private static string MapDeployedServicePackName(PatchProductLevel patchProductLevel)
    {
      return patchProductLevel?.ProductLevel.ServicePack.Name;
    }

    private DetectedPatchDto MapDetectedPatch(DetectedPatch detectedPatch)
    {
      //if the detected patch has already been added, just return it
      if (_detectedPatchDto.TryGetValue(detectedPatch.Id, out DetectedPatchDto patchDto))
        return patchDto;

      var patchProductLevel = FindPatchProductLevel(detectedPatch);

      // When a trace exists, exactly one of File and RegistryValue is set, chosen by IsFile;
      // without a trace both stay null. PatchDeployments starts as null and
      // MapDetectedPatchDeployment fills it.
      var detectedPatchDto = new DetectedPatchDto
      {
        ActualVersion = detectedPatch.ActualTrace,
        BulletinId = patchProductLevel.Patch.BulletinId,
        EvidenceRule = (MELRERO.Engines.ResultEntities.Patch.EvidenceRuleDto)detectedPatch.EvidenceRule,
        ExpectedVersion = detectedPatch.ExpectedTrace,
        File = detectedPatch.Trace != null && detectedPatch.Trace.IsFile ? detectedPatch.Trace.FullPath : null,
        InstalledBy = detectedPatch.InstalledBy,
        InstalledOn = detectedPatch.InstalledOn,
        IsCustom = patchProductLevel.Patch.IsCustom,
        Name = patchProductLevel.Name,
        PatchDeployments = null,
        PatchUid = patchProductLevel.PatchUid,
        QNumber = patchProductLevel.Patch.KB,
        RegistryValue = detectedPatch.Trace != null && !detectedPatch.Trace.IsFile ? detectedPatch.Trace.TracePath : null,
        State = MapInstallStatus(detectedPatch.InstallState),
      };
      MapDetectedPatchNoteAndStatusMessage(detectedPatchDto, detectedPatch);
      _detectedPatchDto.Add(detectedPatch.Id, detectedPatchDto);
      return detectedPatchDto;
    }

    private void MapDetectedPatchDeployment(IEnumerable<IndividualPatchDeployResult> candidatePatchDeployments)
    {
      // One group per detected patch. Its PatchDeployments becomes every result for that patch in
      // this batch and replaces any earlier array.
      foreach (var candidatePatchDeployment in candidatePatchDeployments.GroupBy(result => result.DetectedPatchResult.DetectedPatch.Id))
      {
        MapDetectedPatch(candidatePatchDeployment.First().DetectedPatchResult.DetectedPatch).PatchDeployments = candidatePatchDeployment.Select(MapPatchDeployments).ToArray();
      }
    }

    /// <summary>
    /// Maps each value one to one; any other ItemType value throws ArgumentOutOfRangeException with
    /// a resource message.
    /// </summary>
    private static InstallStateDto MapInstallStatus(ItemType itemType)
    {
      switch (itemType)
      {
        case ItemType.Informational:
          return InstallStateDto.Informational;
        case ItemType.FoundPatch:
          return InstallStateDto.Found;
        case ItemType.InstalledPatch:
          return InstallStateDto.Installed;
        case ItemType.MissingPatch:
          return InstallStateDto.Missing;
        case ItemType.Warning:
          return InstallStateDto.Warning;
        case ItemType.Note:
          return InstallStateDto.Note;
        case ItemType.MissingServicePack:
          return InstallStateDto.MissingServicePack;
        case ItemType.Invalid:
          return InstallStateDto.Invalid;
        default:
          throw new ArgumentOutOfRangeException(nameof(itemType), itemType, Properties.Resources.InvalidItemType);
      }
    }

    private DeployResultDto ToDeployResultDto(PatchDeployment deployment)
    {
      // ResultId needs an audit for this deployment and machine in DeploymentResultImportExports.
      // IsQuiteMode is set to true for every result.
      var patchDeployResult = new DeployResultDto
      {
        //all patch deployments have backup files but this export is the same as the export behavior.SD-12616
        BackupFiles = true,

        DeployType = (DeploymentTypeDto)deployment.DeploymentType,
        DeployedBy = deployment.DeployedBy,
        Source = deployment.SourceType,
        DialogDescription = deployment.DialogDescription,
        DialogTitle = deployment.DialogTitle,
        Ended = deployment.Date,
        ExtendedProperties = new[]
        {
          new ExtendedProperty("DeploymentName",deployment.Name),
          new ExtendedProperty("DeployTemplateName",deployment.TemplateName),
          new ExtendedProperty("IsDeployReportEmailed", deployment.ReportsEmailed)
        },
        Id = deployment.Uid,
        IsQuiteMode = true,
        IsUninstall = deployment.IsUninstall,
        PostDeployReboot = MapPostDeployReboot(deployment),
        PreDeployReboot = MapPreDeployReboot(deployment),
        RemoveTempFiles = deployment.RemoveTempFiles,
        ResultId = _patchResultDataAdapter.DeploymentResultImportExports[deployment.Id][_scanMachineModel.ScanMachineId].DocumentId,
        ScheduledInstall = deployment.InstallDate,
        ShowDialog = deployment.ShowDialog,
        ShowTrackerMessages = deployment.TrackerMessages,
        ShutdownIis = deployment.ShutdownIis,
        ShutdownSql = deployment.ShutdownSqlServer,
        StatusMessage = deployment.Status,
        StageType = (StageTypeDto)deployment.StageType,
        StageDate = deployment.StageDate
      };

      // The statuses of every machine deployment model that matches this machine and deployment
      // are flattened into one array, which is empty when none match.
      var candidateMachineDeploymentModels = PatchExportModel.MachineDeploymentModels.Where(
        ms => ms.ScanMachineId == _scanMachineModel.ScanMachineId && ms.DeploymentId == deployment.Id);

      patchDeployResult.MachineDeploymentStatuses = candidateMachineDeploymentModels
        .SelectMany(p => p.MachineDeploymentStatuses)
        .Select(ToMachineDeployStatusResultDto).ToArray();

      return patchDeployResult;
    }

    private static MachineDeploymentStatusDto ToMachineDeployStatusResultDto(MachineDeploymentStatus machineDeploymentStatus)
    {
      return new MachineDeploymentStatusDto
      {
        Message = machineDeploymentStatus.Message,
        NativeCode = machineDeploymentStatus.NativeCode,
        OverallState = (byte)machineDeploymentStatus.OverallState,
        Sequence = machineDeploymentStatus.Sequence,
        Status = (int)machineDeploymentStatus.Code,
        StatusTime = machineDeploymentStatus.Created
      };
    }

    private static void MapDetectedPatchNoteAndStatusMessage(DetectedPatchDto detectedPatchDto, DetectedPatch detectedPatch)
    {
      // A null message id becomes 0 before the cast. When the result is None the text is stored as
      // a note; otherwise it is the detection script's message.
      detectedPatchDto.StatusMessage = (PatchStatusMessageDto)(detectedPatch.StatusMessageId ?? 0);
      if (detectedPatchDto.StatusMessage == PatchStatusMessageDto.None)
      {
        detectedPatchDto.Note = detectedPatch.StatusMessage;
      }
      else
      {
        detectedPatchDto.DetectionScriptMessage = detectedPatch.StatusMessage;
      }
    }

    private PatchDeploymentDto MapPatchDeployments(IndividualPatchDeployResult individualPatchDeploymentResult)
    {
      var patchDeploymentDto = new PatchDeploymentDto
      {
        DeployStatus = (int)individualPatchDeploymentResult.Status,
        DeployedServicePackName = MapDeployedServicePackName(individualPatchDeploymentResult.DeployedServicePack),
        DeploymentId = individualPatchDeploymentResult.Deployment.Uid,
        InstallEnd = individualPatchDeploymentResult.InstallEnd,
        InstallStart = individualPatchDeploymentResult.InstallStart,
        LastUpdated = individualPatchDeploymentResult.LastUpdated,
        NativeCode = individualPatchDeploymentResult.NativeCode,
        OverallState = (byte)individualPatchDeploymentResult.OverallState,
        ScheduledTime = individualPatchDeploymentResult.ScheduledTime,
        Sequence = individualPatchDeploymentResult.Sequence,
        TargetPath = individualPatchDeploymentResult.TargetPath
      };
      // Records each deployment that a per-patch result refers to.
      _referencedDeploymentGuids.Add(patchDeploymentDto.DeploymentId);
      return patchDeploymentDto;
    }

    private static RebootConfigurationDto MapPostDeployReboot(PatchDeployment deployment)
    {
      // Built from the RebootAfter fields; SystemDialogSeconds falls back to 0 when unset.
      return new RebootConfigurationDto
      {
        ExtendIncrementMinutes = deployment.RebootAfterExtendMinutes,
        ForceAt = deployment.RebootAfterLatestTime,
        InitialMinutes = deployment.RebootAfterInitialMinutes,
        Interaction = (RebootInteractionOptionsDto)deployment.RebootAfterSafeOptions,
        MaxMinutes = deployment.RebootAfterMaxMinutes,
        Scheduled = deployment.RebootAfterEarliestTime,
        SystemDialogSeconds = deployment.RebootAfterDialogSeconds ?? 0,
        When = (RebootWhenOptionDto)deployment.RebootAfterWhen
      };
    }

    private static RebootConfigurationDto MapPreDeployReboot(PatchDeployment deployment)
    {
      // Mirrors the post-deploy mapping using the RebootBefore fields, except that there is no
      // scheduled time, so Scheduled is null.
      return new RebootConfigurationDto
      {
        ExtendIncrementMinutes = deployment.RebootBeforeExtendMinutes,
        ForceAt = deployment.RebootBeforeLatestTime,
        InitialMinutes = deployment.RebootBeforeInitialMinutes,
        Interaction = (RebootInteractionOptionsDto)deployment.RebootBeforeSafeOptions,
        MaxMinutes = deployment.RebootBeforeMaxMinutes,
        Scheduled = null,
        SystemDialogSeconds = deployment.RebootBeforeDialogSeconds ?? 0,
        When = (RebootWhenOptionDto)deployment.RebootBeforeWhen
      };
    }

    #endregion  Private Methods
  }
}
