/*
 * Copies one machine's asset inventory scan into the AssetInventoryResultBatch persistence model
 * that the base adapter holds. MapResult skips machines whose scan ended in error. Otherwise it
 * records installed software first, then device asset values, then the network interfaces derived
 * from the devices. MapScanProperties lifts the asset template id from the result's extended
 * properties onto the scan record. Software text fields have non-printable characters stripped
 * before they are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MELRERO.Core;
using MELRERO.Data.Protect.AssetInventory;
using MELRERO.Data.Protect.AssetInventory.Device;
using MELRERO.Data.Protect.AssetInventory.Software;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;

namespace MELRERO.Services.Import.AssetInventory
{
    internal sealed class AssetInventoryResultAdapter : ScanResultAdapter<AssetResultDto, AssetInventoryResultBatch>
    {
        private static readonly Regex _nonPrintableCharRemover = new Regex(@"\p{C}+", RegexOptions.Compiled);

        internal AssetInventoryResultAdapter(AssetInventoryResultBatch model) : base(model)
        {
        }

        internal override ResultDocumentType DocumentType => ResultDocumentType.AssetInventoryScan;

        internal override void MapResult(AssetResultDto machineResult, ScanMachine scanMachineModel)
        {
            Argument.NotNull(machineResult, nameof(machineResult));
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));

            // Nothing is recorded for a machine whose scan failed.
            if (scanMachineModel.IsScanError)
            {
                return;
            }

            MapDetectedSoftware(machineResult.DetectedSoftware, scanMachineModel);
            MapDetectedDevices(machineResult.DetectedDevices, scanMachineModel);
        }

        internal override void MapScanProperties(Result<AssetResultDto> result, ScanResult scan)
        {
            Argument.NotNull(result, nameof(result));
            Argument.NotNull(scan, nameof(scan));

            // Searches by exact, case-sensitive name, and the first match wins if the name
            // repeats. A null ExtendedProperties collection or an absent property leaves
            // AssetTemplateId untouched.
            var assetTemplatePropertyValue = result.ExtendedProperties?.FirstOrDefault(extendedProperty => string.Equals(extendedProperty.Name, "AssetTemplateId", StringComparison.Ordinal));
            if (assetTemplatePropertyValue != null)
            {
                scan.AssetTemplateId = (int?)assetTemplatePropertyValue.Value;
            }
        }

        internal override ScanType ScanType => ScanType.Asset;

        private void MapDetectedDevices(
            IEnumerable<DeviceDto> deviceDtos,
            ScanMachine scanMachineModel)
        {
            if (deviceDtos == null)
            {
                return;
            }
            // Numbers network interfaces across all devices of this machine. It is passed by
            // reference to the mapper and advanced here only when a device yields an interface.
            // For example, if only the first and third of three devices map, they get instances 0
            // and 1.
            var instance = (byte)0;
            var netInterfaces = new List<NetworkInterface>();
            foreach (var deviceDto in deviceDtos)
            {
                foreach (var assetValue in deviceDto.AssetValues)
                {
                    var assetDefinition = new AssetDefinition(deviceDto.Class, assetValue.Name, (MELRERO.Data.Protect.AssetInventory.Device.AssetType)assetValue.AssetType, assetValue.OrderIndex);
                    // Array-typed definitions are stored with a null scalar value and get their
                    // non-null list entries afterwards. Any other type stores only the first entry
                    // of ValueList.
                    var value = assetDefinition.ValueType.IsArrayType() ? null : assetValue.ValueList[0];
                    var detected = _persistModel.AddDetectedDevice(assetDefinition, deviceDto.Instance, value, scanMachineModel);

                    if (assetDefinition.ValueType.IsArrayType())
                    {
                        detected.AddValueList(assetValue.ValueList.Where(item => item != null));
                    }
                }
                var netInterface = NetworkInterfaceAdapater.Map(deviceDto, ref instance);
                if (netInterface != null)
                {
                    instance++;
                    netInterfaces.Add(netInterface);
                }
            }

            // Interfaces are added in a single call after every device is read, even when the list
            // is empty.
            _persistModel.AddNetworkInterface(netInterfaces, scanMachineModel);
        }

        private void MapDetectedSoftware(
            IEnumerable<SoftwareDto> softwareAssetDto,
            ScanMachine scanMachineModel)
        {
            // Null-tolerant wrapper used for the optional DisplayVersion and Publisher fields.
            string replaceNonPrintableCharacter(string source, string replacement)
            {
                if (source == null)
                {
                    return null;
                }

                return _nonPrintableCharRemover.Replace(source, replacement);
            }

            if (softwareAssetDto == null)
            {
                return;
            }

            foreach (var softwareAsset in softwareAssetDto)
            {
                // Each detected title is keyed by its product code, and MsiVersionNumber is copied
                // without cleaning.
                var softwareTitle = new SoftwareTitle(softwareAsset.ProductCode)
                {
                    DisplayVersion = replaceNonPrintableCharacter(softwareAsset.DisplayVersion, string.Empty),
                    MsiVersionNumber = softwareAsset.MsiVersionNumber,
                    Name = _nonPrintableCharRemover.Replace(softwareAsset.Name, string.Empty),
                    Publisher = replaceNonPrintableCharacter(softwareAsset.Publisher, string.Empty)
                };

                _persistModel.AddDetectedSoftware(softwareTitle,
                                                  softwareAsset.InstallDate,
                                                  softwareAsset.Language,
                                                  softwareAsset.EstimatedSize,
                                                  scanMachineModel);
            }
        }
    }
}
