/*
 * Builds display data for hardware assets found on machines. DeviceAssetController asks the device
 * asset repository for DeviceAsset records matching the machines and a category, on a task started
 * through ThreadingExtensions.RunOnDefaultAsync. DetectedHardware.Bind wraps each record, and each
 * wrapper indexes the record's detected values by name as AssetValue objects. AssetValue turns its
 * raw value into text the first time DisplayValue is read and caches that text. Memory capacity
 * and disk size or free space are formatted as byte sizes, list types are joined with commas, and
 * other scalars use the current culture.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.AssetInventory.Device;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static MELRERO.UI.UserControls.ControlExtensions;

namespace MELRERO.UI.Controllers.Configuration.Assets
{
    public sealed class DetectedHardware : UniqueObject
    {
        /// <summary>
        /// Each detected value of this device, keyed by its name, so GetAssetValue can find one in
        /// logarithmic time.
        /// </summary>
        private readonly SortedList<string, AssetValue> _assetValues;
        private readonly DeviceAsset _detectedAsset;
        /// <summary>
        /// Cached "Domain\MachineName" text, built on first read of QualifiedMachineName.
        /// </summary>
        private string _qualifiedMachineName;

        private DetectedHardware(DeviceAsset detectedAsset)
        {
            _detectedAsset = detectedAsset;

            // The capacity is preset to the number of values, so the list does not grow while it
            // is filled.
            _assetValues = new SortedList<String, AssetValue>(detectedAsset.DetectedValues.Count);

            foreach (var detectedValue in detectedAsset.DetectedValues)
            {
                // SortedList.Add throws if two detected values share a name, so a device with
                // duplicate value names cannot be wrapped.
                _assetValues.Add(detectedValue.Name, new (detectedValue));
            }
        }

        /// <summary>
        /// For example, Domain "CORP" and MachineName "PC1" give "CORP\PC1". The result is computed
        /// once and reused on later reads.
        /// </summary>
        public String QualifiedMachineName => _qualifiedMachineName ??= $"{_detectedAsset.Domain}\\{_detectedAsset.MachineName}";

        public AssetValue GetAssetValue(String valueName)
        {
            // Returns null, rather than throwing, when the device has no value with that name.
            return _assetValues.TryGetValue(valueName, out var value) ? value : null;
        }

        /// <summary>
        /// ToArray enumerates the assets now, so each wrapper is built exactly once no matter how
        /// often the result is read.
        /// </summary>
        internal static DetectedHardware[] Bind(IEnumerable<DeviceAsset> detectedAssets)
        {
            return detectedAssets.Select(asset => new DetectedHardware(asset)).ToArray();
        }
    }

    public sealed class AssetValue
    {
        private readonly DetectedDeviceValue _value;
        /// <summary>
        /// Stays null when the value type matches no case in the formatting switches; because of
        /// that, every read of DisplayValue repeats the calculation.
        /// </summary>
        private string _displayValue;

        internal AssetValue(DetectedDeviceValue asset)
        {
            _value = asset;
        }

        public String DisplayValue => _displayValue ??= CalculateDisplayValue();

        /// <summary>
        /// Writes the joined text for list types into _displayValue. Int8 and the wider unsigned
        /// lists use dedicated getters, and the other lists use the generic GetValueList. Unmatched
        /// types leave the field unchanged.
        /// </summary>
        private void CalculateArrayDisplayValue()
        {
            switch (_value.ValueType)
            {
                case AssetType.BooleanList:
                    // Each Boolean becomes the Yes or No resource string before the items are
                    // joined, so [true, false] reads as those two strings separated by ", ".
                    _displayValue = FormatListDiplayString(_value.GetValueList<Boolean>().Select(val => val ? Resources.Yes : Resources.No));
                    break;
                case AssetType.Char16List:
                    _displayValue = GetListDisplay<Char>(_value);
                    break;
                case AssetType.DateTimeList:
                    _displayValue = FormatListDiplayString(_value.GetValueList<DateTime>());
                    break;
                case AssetType.Real32List:
                    _displayValue = GetListDisplay<Single>(_value);
                    break;
                case AssetType.Real64List:
                    _displayValue = GetListDisplay<Double>(_value);
                    break;
                case AssetType.Int8List:
                    _displayValue = FormatListDiplayString(_value.GetInt8ValueList());
                    break;
                case AssetType.UInt8List:
                    _displayValue = GetListDisplay<Byte>(_value);
                    break;
                case AssetType.Int16List:
                    _displayValue = GetListDisplay<Int16>(_value);
                    break;
                case AssetType.Int32List:
                    _displayValue = GetListDisplay<Int32>(_value);
                    break;
                case AssetType.Int64List:
                    _displayValue = FormatListDiplayString(_value.GetValueList<Int64>());
                    break;
                case AssetType.UInt16List:
                    _displayValue = FormatListDiplayString(_value.GetUInt16ValueList());
                    break;
                case AssetType.UInt32List:
                    _displayValue = FormatListDiplayString(_value.GetUInt32ValueList());
                    break;
                case AssetType.UInt64List:
                    _displayValue = FormatListDiplayString(_value.GetUInt64ValueList());
                    break;
                case AssetType.StringList:
                    _displayValue = GetListDisplay<String>(_value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The byte-size check must come first. Otherwise an integer such as a memory Capacity
        /// would reach CalculateOtherFields and appear as a plain number instead of a size.
        /// </summary>
        private String CalculateDisplayValue()
        {
            if (IsByteHackField(_value))
            {
                CalculateHackedDisplayValue();
            }
            else if (_value.ValueType.IsArrayType())
            {
                CalculateArrayDisplayValue();
            }
            else
            {
                CalculateOtherFields();
            }

            return _displayValue;
        }

        /// <summary>
        /// Widens any integer type to Int64 for FormatBytes. A missing value becomes 0, and so does
        /// any type that is not an integer. Convert.ToInt64 throws OverflowException for a UInt64
        /// above Int64.MaxValue.
        /// </summary>
        private void CalculateHackedDisplayValue()
        {
            var byteValue = _value.ValueType switch
            {
                AssetType.Int16 => Convert.ToInt64(_value.GetValue<Int16>().GetValueOrDefault()),
                AssetType.Int32 => Convert.ToInt64(_value.GetValue<Int32>().GetValueOrDefault()),
                AssetType.Int64 => _value.GetValue<Int64>().GetValueOrDefault(),
                AssetType.UInt16 => Convert.ToInt64(_value.GetUInt16Value().GetValueOrDefault()),
                AssetType.UInt32 => Convert.ToInt64(_value.GetUInt32Value().GetValueOrDefault()),
                AssetType.UInt64 => Convert.ToInt64(_value.GetUInt64Value().GetValueOrDefault()),
                _ => 0L,
            };

            _displayValue = BytesToUnitSymbol.FormatBytes(byteValue);
        }

        /// <summary>
        /// Formats single, non-list values. Each branch reads the value with the getter that fits
        /// its type, and unmatched types leave _displayValue null.
        /// </summary>
        private void CalculateOtherFields()
        {
            switch (_value.ValueType)
            {
                case AssetType.Char16:
                    _displayValue = GetDisplayString<Char>(_value);
                    break;
                case AssetType.Boolean:
                    var value = _value.GetValue<Boolean>();
                    // A missing Boolean compares unequal to true, so it is shown as No rather than
                    // as blank.
                    _displayValue = value == true ? Resources.Yes : Resources.No;
                    break;
                case AssetType.DateTime:
                    var date = _value.GetValue<DateTime>();
                    // A missing date is shown as an empty string.
                    _displayValue = date.HasValue ? date.Value.ToGeneralDateString() : String.Empty;
                    break;
                case AssetType.Real64:
                    _displayValue = GetDisplayString<Double>(_value);
                    break;
                case AssetType.Real32:
                    _displayValue = GetDisplayString<Single>(_value);
                    break;
                case AssetType.Int8:
                    _displayValue = FormatDisplayString(_value.GetInt8Value());
                    break;
                case AssetType.UInt8:
                    _displayValue = GetDisplayString<Byte>(_value);
                    break;
                case AssetType.Int16:
                    _displayValue = GetDisplayString<Int16>(_value);
                    break;
                case AssetType.Int32:
                    _displayValue = GetDisplayString<Int32>(_value);
                    break;
                case AssetType.Int64:
                    _displayValue = GetDisplayString<Int64>(_value);
                    break;
                case AssetType.UInt16:
                    _displayValue = FormatDisplayString(_value.GetUInt16Value());
                    break;
                case AssetType.UInt32:
                    _displayValue = FormatDisplayString(_value.GetUInt32Value());
                    break;
                case AssetType.UInt64:
                    _displayValue = FormatDisplayString(_value.GetUInt64Value());
                    break;
                case AssetType.String:
                    // Strings are shown exactly as stored in CommonValue, with no formatting.
                    _displayValue = _value.CommonValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A null value yields an empty string; any other value uses current-culture ToString, so a
        /// Double of 1234.5 shows as "1234,5" under a culture whose decimal separator is a comma.
        /// </summary>
        private static String FormatDisplayString<TValue>(TValue? value) where TValue : struct, IConvertible => value?.ToString(CultureInfo.CurrentCulture) ?? String.Empty;

        private static String FormatListDiplayString<TValue>(IEnumerable<TValue> values) => values.JoinNonNull(", ");

        private static String GetDisplayString<TValue>(DetectedDeviceValue assetValue) where TValue : struct, IConvertible => FormatDisplayString(assetValue.GetValue<TValue>());

        private static String GetListDisplay<TResult>(DetectedDeviceValue value) => FormatListDiplayString(value.GetValueList<TResult>());

        /// <summary>
        /// Selects the values that CalculateHackedDisplayValue formats as byte sizes: Capacity of
        /// Win32_PhysicalMemory and Size or FreeSpace of Win32_LogicalDisk. The class name must
        /// match exactly, including case, while the property name is compared without regard to
        /// case.
        /// </summary>
        private static Boolean IsByteHackField(DetectedDeviceValue assetValue)
        {
            if (String.Equals(assetValue.Class, "Win32_PhysicalMemory", StringComparison.Ordinal) && String.Equals(assetValue.Name, "Capacity", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (String.Equals(assetValue.Class, "Win32_LogicalDisk", StringComparison.Ordinal) && (String.Equals(assetValue.Name, "Size", StringComparison.OrdinalIgnoreCase) || String.Equals(assetValue.Name, "FreeSpace", StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            return false;
        }
    }

    public static class DeviceAssetController
    {
        /// <summary>
        /// A null machines argument is rejected. An empty collection returns an already completed
        /// empty list without touching the repository. assetCategory is passed on without any
        /// check.
        /// </summary>
        public static Task<IReadOnlyList<DetectedHardware>> FindAllHardwareAssetsAsync(IReadOnlyCollection<Machine> machines, String assetCategory)
        {
            Argument.NotNull(machines, "machines");

            if (machines.Count == 0)
            {
                return Task.FromResult((IReadOnlyList<DetectedHardware>)Array.Empty<DetectedHardware>().AsReadOnlyList());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllHardwareAssetsInternalAsync(machines, assetCategory));
        }

        private static async Task<IReadOnlyList<DetectedHardware>> FindAllHardwareAssetsInternalAsync(IReadOnlyCollection<Machine> machines, String assetCategory)
        {
            // CancellationToken.None is passed here, so once this lookup starts it cannot be
            // cancelled.
            var detectedDevices = await RepositoryFactory.Current.CreateInstance<IDeviceAssetRepository>().FindAsync(machines.ToMachineSummaries(), assetCategory, CancellationToken.None).ConfigureAwait(false);

            return DetectedHardware.Bind(detectedDevices);
        }
    }
}
