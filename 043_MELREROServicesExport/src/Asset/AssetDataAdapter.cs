/*
 * Builds per-machine asset export results. The constructor records the scan machine ids of the
 * results being exported. The first FindSpecializedDataAsync call then loads device assets and
 * detected software for all of those machines in two repository queries, and caches each set as a
 * lookup keyed by scan machine id. Later calls only index the cached lookups and map the rows to
 * AssetResultDto, DeviceDto, AssetValueDto and SoftwareDto, so the repositories are queried once
 * per adapter rather than once per machine.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.AssetInventory.Device;
using MELRERO.Data.Protect.AssetInventory.Software;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities.Asset;

namespace MELRERO.Services.Export.Asset
{
    internal sealed class AssetDataAdapter
    {
        #region Fields and constants
        [NotNull]
        private readonly string _connectionString;

        /// <summary>
        /// Scan machine ids taken from EntityId1 of each exported result; both batch queries use
        /// this list as their filter.
        /// </summary>
        [NotNull]
        private readonly int[] _scanMachinesToExport;

        /// <summary>
        /// Null until the first load; after that it holds every device asset for the exported
        /// machines, grouped by ScanMachineId.
        /// </summary>
        [CanBeNull]
        private ILookup<int, DeviceAsset> _deviceAssetResults;

        [CanBeNull]
        private ILookup<int, DetectedSoftware> _softwareAssetResults;
        #endregion

        #region Constructors and factory methods
        internal AssetDataAdapter([NotNull] string connectionString,
                                  [NotNull] IEnumerable<ResultImportExport> resultsToExport)
        {
            _connectionString = connectionString;
            // ToArray fixes the id list at construction, so the passed sequence is enumerated once
            // and later changes to it do not change which machines are queried.
            _scanMachinesToExport = resultsToExport.Select(importAudit => importAudit.EntityId1).ToArray();
        }
        #endregion

        #region Methods and operator overloads
        internal async Task<AssetResultDto> FindSpecializedDataAsync(int scanMachineId, CancellationToken cancellationToken)
        {
            await EnsureDeviceAssetResultsAsync(cancellationToken).ConfigureAwait(false);

            // Indexing an ILookup with an id that has no rows yields an empty sequence rather than
            // throwing, so a machine without assets maps to empty DetectedDevices and
            // DetectedSoftware arrays.
            var deviceAssets = _deviceAssetResults[scanMachineId];
            var detectedSoftware = _softwareAssetResults[scanMachineId];

            return MapAssetResult(deviceAssets, detectedSoftware);
        }

        private async Task EnsureDeviceAssetResultsAsync(CancellationToken cancellationToken)
        {
            // Each cache is checked on its own, so if the software query is cancelled after the
            // devices loaded, the next call reloads only the software.
            if (_deviceAssetResults == null)
            {
                var repository = RepositoryFactory.Current.CreateInstance<IDeviceAssetRepository, string>(_connectionString);

                var detectedDevices =
                    await repository.FindByScanMachineIdsAsync(_scanMachinesToExport, cancellationToken).ConfigureAwait(false);

                _deviceAssetResults = detectedDevices.ToLookup(da => da.ScanMachineId);
            }

            if (_softwareAssetResults == null)
            {
                var repository =
                    RepositoryFactory.Current.CreateInstance<IDetectedSoftwareRepository, string>(_connectionString);

                var detectedDevices =
                    await repository.FindByScanMachineIdsAsync(_scanMachinesToExport, cancellationToken).ConfigureAwait(false);

                _softwareAssetResults = detectedDevices.ToLookup(sa => sa.ScanMachineId);
            }
        }

        private static AssetResultDto MapAssetResult(IEnumerable<DeviceAsset> deviceAssets, IEnumerable<DetectedSoftware> detectedSoftware)
        {
            // ToArray materializes both mappings, so the DTO holds arrays rather than deferred
            // queries over the cached lookups.
            return new AssetResultDto {
                DetectedDevices = deviceAssets.Select(MapDetectedDevice).ToArray(),
                DetectedSoftware = detectedSoftware.Select(MapDetectedSoftware).ToArray()
            };
        }

        private static SoftwareDto MapDetectedSoftware(DetectedSoftware detectedSoftware)
        {
            return new SoftwareDto {
                DisplayVersion = detectedSoftware.DisplayVersion,
                EstimatedSize = detectedSoftware.EstimatedSize,
                InstallDate = detectedSoftware.InstallDate,
                Language = detectedSoftware.LanguageId,
                MsiVersionNumber = detectedSoftware.MsiVersionNumber,
                Name = detectedSoftware.Name,
                ProductCode = detectedSoftware.ProductCode,
                Publisher = detectedSoftware.Publisher
            };
        }

        private static DeviceDto MapDetectedDevice(DeviceAsset detectedAsset)
        {
            return new DeviceDto {
                Class = detectedAsset.Class,
                Instance = detectedAsset.Instance,
                AssetValues = detectedAsset.DetectedValues.Select(MapDeviceValue).ToArray()
            };
        }

        private static AssetValueDto MapDeviceValue(DetectedDeviceValue detectedValue)
        {
            // The AssetType cast converts by numeric value, so each ValueType value must have the
            // same number in AssetTypeDto. OrderIndex comes from the value's Definition, not from
            // the value itself.
            return new AssetValueDto {
                AssetType = (MELRERO.Engines.ResultEntities.Asset.AssetTypeDto)detectedValue.ValueType,
                Name = detectedValue.Name,
                OrderIndex = detectedValue.Definition.OrderIndex,
                ValueList = detectedValue.GetRawValues().ToArray()
            };
        }
        #endregion
    }
}
