/*
 * Converts a PatchExportModel into per-machine PatchResultDto objects. Each constructor first
 * obtains the model, either passed in directly or loaded from the IDetectedPatchRepository for the
 * distinct results to export. It then builds four indexes from the model: deployment results
 * grouped by EntityId2 and EntityId1, patch product levels and product levels keyed by id, and
 * service pack DTOs grouped by service pack id. FindSpecializedData passes this adapter, together
 * with the machine, to a PatchDataAdapter that produces the result.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Export.Patch
{
    /// <summary>
    ///     A data adapter to convert Patch data structures to <see cref="PatchResultDto" />.
    /// </summary>
    public sealed class PatchResultDataAdapter
    {
        #region Fields and constants

        /// <summary>
        /// Keyed by EntityId2; each inner dictionary maps EntityId1 to its result. Only results
        /// that have an EntityId2 appear here.
        /// </summary>
        [NotNull] private readonly Dictionary<int?, IDictionary<int, ResultImportExport>> _deploymentResultImportExports;
        [NotNull] private readonly PatchExportModel _patchExportModel;
        [NotNull] private readonly Dictionary<int, PatchProductLevel> _patchProductLevelIdMapping;
        [NotNull] private readonly Dictionary<int, ProductLevel> _productLevelMapping;
        /// <summary>
        /// Several product levels can share one service pack id with different ServicePackUid
        /// values, which is why this is a lookup and not a dictionary.
        /// </summary>
        [NotNull] private readonly ILookup<int, ServicePackDto> _servicePackIdMapping;

        #endregion
        #region Constructors and factory methods

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatchResultDataAdapter" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public PatchResultDataAdapter([NotNull] PatchExportModel model)
        {
            Argument.NotNull(model, nameof(model));

            // The model must be assigned before the index builders below run, because they all
            // read _patchExportModel.
            _patchExportModel = model;
            _deploymentResultImportExports = FindDeploymentResultImportExport();
            _patchProductLevelIdMapping = MapPatchProductLevels();
            _productLevelMapping = MapProductLevels();
            _servicePackIdMapping = FindServicePacks();
        }

        internal PatchResultDataAdapter([NotNull] string connectionString,
                                        [NotNull] IEnumerable<ResultImportExport> resultsToExport)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IDetectedPatchRepository, string>(connectionString);

            // Result blocks the constructor until the model is loaded, and the query cannot be
            // cancelled. Distinct drops results that compare equal, and a failed query surfaces as
            // an AggregateException.
            using (var task = repository.FindModelAsync(resultsToExport.Distinct(), CancellationToken.None))
            {
                _patchExportModel = task.Result;
            }

            _deploymentResultImportExports = FindDeploymentResultImportExport();
            _patchProductLevelIdMapping = MapPatchProductLevels();
            _productLevelMapping = MapProductLevels();
            _servicePackIdMapping = FindServicePacks();
        }
        #endregion
        #region Properties

        internal IReadOnlyDictionary<int?, IDictionary<int, ResultImportExport>> DeploymentResultImportExports =>
            _deploymentResultImportExports;

        internal PatchExportModel PatchExportModel => _patchExportModel;

        internal IReadOnlyDictionary<int, PatchProductLevel> PatchProductLevelIdMapping => _patchProductLevelIdMapping;

        internal IReadOnlyDictionary<int, ProductLevel> ProductLevelMapping => _productLevelMapping;

        #endregion

        #region Methods and operator overloads

        [NotNull]
        internal ServicePackDto FindServicePack([NotNull] ProductLevel productLevel)
        {
            // Precondition: the service pack id must occur in the model's ProductLevels. For an id
            // with no entries the lookup yields an empty list, and First or [0] below throws.
            var servicePacks = _servicePackIdMapping[productLevel.ServicePack.Id].AsReadOnlyList();

            // Example: for a level with ServicePackUid U and a group holding DTOs with Uid V and
            // then U, the U entry is returned; if only V exists, the first entry is the fallback.
            // For a level without a Uid, the first DTO without a Uid is chosen, otherwise the
            // first entry.
            return productLevel.ServicePackUid.HasValue
                       ? servicePacks.FirstOrDefault(
                                    sp => sp.Uid.HasValue && sp.Uid.Value.Equals(productLevel.ServicePackUid.Value))
                        ?? servicePacks.First()
                       : servicePacks.FirstOrDefault(sp => !sp.Uid.HasValue)
                      ?? servicePacks[0];
        }

        [NotNull]
        internal PatchResultDto FindSpecializedData([NotNull] ScanMachineModel scanMachineModel)
        {
            // Both finders run on the PatchDataAdapter before CreatePatchResult builds the DTO.
            var patchData = new PatchDataAdapter(this, scanMachineModel);
            patchData.FindSpecializedScanData();
            patchData.FindSpecializedDeploymentData();

            return patchData.CreatePatchResult();
        }

        private static ServicePackDto ToServicePackDto(ProductLevel productLevel)
        {
            return new ServicePackDto {
                Name = productLevel.ServicePack.Name, Ordinal = productLevel.Ordinal, Uid = productLevel.ServicePackUid
            };
        }

        private Dictionary<int?, IDictionary<int, ResultImportExport>> FindDeploymentResultImportExport()
        {
            // With no model or no deployments there is nothing to index, so an empty dictionary is
            // returned instead of null.
            if (_patchExportModel == null || _patchExportModel.PatchDeployments.Count == 0)
            {
                return new Dictionary<int?, IDictionary<int, ResultImportExport>>();
            }

            // there are more scan node results per one deployment node result
            var resultImportExportsWithId2ByTaskId = _patchExportModel.ResultImportExports.Where(
                                                                          resultImportExport
                                                                              => resultImportExport.EntityId2.HasValue)
                                                                      .GroupBy(result => result.EntityId2);

            var deploymentResultImportExportByTaskId =
                new Dictionary<int?, IDictionary<int, ResultImportExport>>();

            // Example: results (EntityId1 5, EntityId2 10), (6, 10) and (7, none) produce {10: {5,
            // 6}}; result 7 is left out because it has no EntityId2.
            foreach (var groupingByTaskid in resultImportExportsWithId2ByTaskId)
            {
                var resultImportExport = groupingByTaskid.First();
                if (resultImportExport.EntityId2 == null)
                {
                    continue;
                }

                // ToDictionary throws ArgumentException if two results in one group share an
                // EntityId1.
                deploymentResultImportExportByTaskId.Add(resultImportExport.EntityId2,
                                                         groupingByTaskid.ToDictionary(
                                                             id
                                                                 => id
                                                                        .EntityId1));
            }

            return deploymentResultImportExportByTaskId;
        }

        [NotNull]
        private ILookup<int, ServicePackDto> FindServicePacks()
        {
            var productLevels = _patchExportModel?.ProductLevels ?? Array.Empty<ProductLevel>();

            // Each product level becomes a ServicePackDto with its service pack's name, the
            // level's own Ordinal and its ServicePackUid. A null model yields an empty lookup.
            return productLevels.ToLookup(level => level.ServicePack.Id, ToServicePackDto);
        }

        private Dictionary<int, PatchProductLevel> MapPatchProductLevels()
        {
            var patchProductLevels = _patchExportModel?.PatchProductLevels;
            // ToDictionary throws on duplicate ids; a missing model or list gives an empty
            // dictionary.
            return patchProductLevels != null
                       ? patchProductLevels.ToDictionary(level => level.Id)
                       : new Dictionary<int, PatchProductLevel>(0);
        }

        private Dictionary<int, ProductLevel> MapProductLevels()
        {
            var productLevels = _patchExportModel?.ProductLevels;
            return productLevels != null
                       ? productLevels.ToDictionary(level => level.Id)
                       : new Dictionary<int, ProductLevel>(0);
        }
        #endregion
    }
}
