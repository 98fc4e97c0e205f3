/*
 * Holds one detected value of a device asset, identified by its definition, instance and scan
 * machine, with either a single value or, for list types, an ordered list added through
 * AddValueList. Int8 and the unsigned types have a storage form with the other signedness:
 * PrepareInsert and PrepareValueListInsert convert to it, and the typed getters and GetRawValues
 * convert back with unchecked casts that keep the bits. String values go to CommonValue instead of
 * Value. Equality and hashing look only at definition, scan machine and instance, never at the
 * values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    public sealed class DetectedDeviceValue : IEquatable<DetectedDeviceValue>
    {
        private readonly AssetDefinition _definition;
        private readonly Int16 _instance;
        private readonly Object _value;
        /// <summary>
        /// Stays -1 until PrepareInsert sets it; it is part of Equals and GetHashCode, so the hash
        /// of a value changes once it is prepared.
        /// </summary>
        private Int32 _scanMachineId;
        /// <summary>
        /// Null until AddValueList is first called, and only list types get that far.
        /// </summary>
        private List<Object> _valueList;

        #region Single value CTOR

        /// <summary>
        /// The value is kept as given; for Int8 and the unsigned types it has to be the consumer
        /// type (SByte, UInt16, UInt32, UInt64), because PrepareInsert unboxes exactly that type.
        /// </summary>
        public DetectedDeviceValue(
            AssetDefinition definition,
            Int16 instance,
            Object value)
        {
            Argument.NotNull(definition, "definition");

            _instance = instance;
            _definition = definition;
            _scanMachineId = -1;

            _value = value;
        }
        #endregion // Single value CTOR

        private DetectedDeviceValue(AssetValueAccessor accessor, AssetDefinition definition)
        {
            _instance = accessor.Instance;
            _scanMachineId = accessor.ScanMachineId;

            _definition = definition;

            // String definitions read the shared text from CommonValue when it is present; other
            // types, or a null CommonValue, take the raw Value column.
            if ((_definition.ValueType == AssetType.String) && (accessor.CommonValue != null))
            {
                _value = accessor.CommonValue;
            }
            else
            {
                _value = accessor.Value;
            }
        }

        #region Public properties

        public String Class
        {
            get { return _definition.Class; }
        }

        /// <summary>
        /// Casts the held value to String, so it works only when the value is null or a string.
        /// </summary>
        public String CommonValue
        {
            get { return (String)_value; }
        }

        public AssetDefinition Definition
        {
            get { return _definition; }
        }

        public Int16 Instance
        {
            get { return _instance; }
        }

        public String Name
        {
            get { return _definition.Name; }
        }
        #endregion // Public properties

        internal Int32 ScanMachineId
        {
            get { return _scanMachineId; }
        }

        private IReadOnlyList<Object> Values
        {
            // Gives an empty array instead of null, so list getters yield nothing when no list has
            // been added.
            get { return _valueList ?? (IReadOnlyList<Object>)Array.Empty<Object>(); }
        }

        #region IDetectedDeviceValue Members

        public AssetType ValueType
        {
            get { return _definition.ValueType; }
        }

        /// <summary>
        /// Appends across calls: a second call extends the list and does not replace it.
        /// </summary>
        public void AddValueList(IEnumerable<Object> valueList)
        {
            if (!_definition.ValueType.IsArrayType())
            {
                throw new InvalidOperationException(Resources.OnlyArrayTypeAssetDefinitions);
            }

            if (_valueList == null)
            {
                _valueList = valueList.ToList();
            }
            else
            {
                _valueList.AddRange(valueList);
            }
        }

        [CLSCompliant(false)]
        public SByte? GetInt8Value()
        {
            if (_definition.ValueType != AssetType.Int8)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.Int8));
            }

            if (_value == null)
            {
                return default(SByte?);
            }

            // Unboxes the stored Byte and reinterprets its bits, so 0xFF gives -1; the unbox needs
            // exactly a boxed Byte.
            return (SByte)(Byte)_value;
        }

        [CLSCompliant(false)]
        public IEnumerable<SByte> GetInt8ValueList()
        {
            if (_definition.ValueType != AssetType.Int8List)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.Int8List));
            }

            // Null entries are skipped, so the result can be shorter than the stored list.
            return Values
                .Where(value => (value != null))
                .Select(value => (SByte)(Byte)value);
        }

        /// <summary>
        /// Single types yield a one-item sequence, holding null when there is no value; list types
        /// yield every stored entry, nulls included, each converted to its consumer type.
        /// </summary>
        public IEnumerable<Object> GetRawValues()
        {
            if (!_definition.ValueType.IsArrayType())
            {
                return new[] { ConvertUnsignedValuesForConsumption(_definition.ValueType, _value) };
            }

            return Values
                .Select(value => ConvertUnsignedValuesForConsumption(_definition.ValueType, value));
        }

        [CLSCompliant(false)]
        public UInt16? GetUInt16Value()
        {
            if (_definition.ValueType != AssetType.UInt16)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt16));
            }

            if (_value == null)
            {
                return default(UInt16?);
            }

            // Stored Int16 -1 becomes 65535; values from 0 to 32767 come back unchanged.
            return (UInt16)(Int16)_value;
        }

        [CLSCompliant(false)]
        public IEnumerable<UInt16> GetUInt16ValueList()
        {
            if (_definition.ValueType != AssetType.UInt16List)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt16List));
            }

            return Values
                .Where(value => (value != null))
                .Select(value => (UInt16)(Int16)value);
        }

        [CLSCompliant(false)]
        public UInt32? GetUInt32Value()
        {
            if (_definition.ValueType != AssetType.UInt32)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt32));
            }

            if (_value == null)
            {
                return default(UInt32?);
            }

            // Stored Int32 -1 becomes 4294967295.
            return (UInt32)(Int32)_value;
        }

        [CLSCompliant(false)]
        public IEnumerable<UInt32> GetUInt32ValueList()
        {
            if (_definition.ValueType != AssetType.UInt32List)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt32List));
            }

            return Values
                .Where(value => (value != null))
                .Select(value => (UInt32)(Int32)value);
        }

        [CLSCompliant(false)]
        public UInt64? GetUInt64Value()
        {
            if (_definition.ValueType != AssetType.UInt64)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt64));
            }

            if (_value == null)
            {
                return default(UInt64?);
            }

            // Stored Int64 -1 becomes 18446744073709551615.
            return (UInt64)(Int64)_value;
        }

        [CLSCompliant(false)]
        public IEnumerable<UInt64> GetUInt64ValueList()
        {
            if (_definition.ValueType != AssetType.UInt64List)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.TypeMustBe_1, AssetType.UInt64List));
            }

            return Values
                .Where(value => (value != null))
                .Select(value => (UInt64)(Int64)value);
        }

        public Nullable<TValue> GetValue<TValue>()
            where TValue : struct
        {
            // Only the single Int8 and unsigned types are refused, as their stored form differs
            // from the consumer type; UInt8 and every list type pass this check.
            if ((_definition.ValueType == AssetType.Int8)
                || (_definition.ValueType == AssetType.UInt16)
                || (_definition.ValueType == AssetType.UInt32)
                || (_definition.ValueType == AssetType.UInt64))
            {
                throw new InvalidOperationException(Resources.UnsignedTypeNotSupported);
            }

            // Unboxing cast: TValue must match the stored boxed type exactly, and a null value
            // gives a null result.
            return (Nullable<TValue>)_value;
        }

        public IEnumerable<TValue> GetValueList<TValue>()
        {
            if (!_definition.ValueType.IsArrayType())
            {
                throw new InvalidOperationException(Resources.OnlyArrayTypeAssetDefinitions);
            }

            // Entries come back as stored, without the sign conversion the typed getters apply; a
            // type mismatch throws only when the result is enumerated.
            return Values.Cast<TValue>();
        }
        #endregion // IDetectedDeviceValue Members

        #region IEquatable<DetectedDeviceValue> Members

        public override Boolean Equals(Object obj)
        {
            return Equals(obj as DetectedDeviceValue);
        }

        /// <summary>
        /// Uses the same three fields Equals compares; the values play no part.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return _definition.GetHashCode()
                ^ _scanMachineId.GetHashCode()
                ^ _instance.GetHashCode();
        }

        public Boolean Equals(DetectedDeviceValue other)
        {
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return _definition.Equals(other._definition)
                && _scanMachineId == other._scanMachineId
                && _instance == other._instance;
        }
        #endregion // IEquatable<DetectedDeviceValue> Members

        /// <summary>
        /// Wraps a row read from the database; list entries are present only after AddValueList is
        /// called.
        /// </summary>
        internal static DetectedDeviceValue Bind(AssetValueAccessor accessor, AssetDefinition definition)
        {
            return new DetectedDeviceValue(accessor, definition);
        }

        /// <summary>
        /// Records the scan machine both on this object and on the new row. Strings go to
        /// CommonValue with Value null; every other type goes to Value in storage form with
        /// CommonValue null.
        /// </summary>
        internal AssetValueAccessor PrepareInsert(Int32 scanMachineId)
        {
            _scanMachineId = scanMachineId;

            return new AssetValueAccessor
            {
                Id = -1,
                AssetDefinitionId = _definition.Id,
                Instance = _instance,
                ScanMachineId = scanMachineId,
                Value = _definition.ValueType != AssetType.String
                    ? ConvertUnsignedValuesForStorage(_definition.ValueType, _value)
                    : null,
                CommonValue = _definition.ValueType == AssetType.String
                    ? (String)_value
                    : null,
            };
        }

        /// <summary>
        /// Each entry copies parentAccessor.Id as it is at this moment, so the parent row must
        /// already carry its database Id.
        /// </summary>
        internal IEnumerable<AssetValueListAccessor> PrepareValueListInsert(AssetValueAccessor parentAccessor)
        {
            if (_valueList == null)
            {
                // No list was added, so there is nothing to insert.
                return Enumerable.Empty<AssetValueListAccessor>();
            }

            var accessors = new List<AssetValueListAccessor>(_valueList.Count);
            for (var i = 0; i < _valueList.Count; i++)
            {
                var accessor = new AssetValueListAccessor
                {
                    AssetValueId = parentAccessor.Id,
                    Ordinal = i,
                    Value = ConvertUnsignedValuesForStorage(_definition.ValueType, _valueList[i]),
                };

                accessors.Add(accessor);
            }

            return accessors;
        }

        /// <summary>
        /// Undoes ConvertUnsignedValuesForStorage by reinterpreting bits; unchecked keeps
        /// out-of-range values from throwing even when arithmetic is checked.
        /// </summary>
        private static Object ConvertUnsignedValuesForConsumption(AssetType assetValueType, Object value)
        {
            if (value == null)
            {
                return null;
            }

            switch (assetValueType)
            {
                case AssetType.Int8:
                case AssetType.Int8List:
                    // Byte 200 becomes SByte -56.
                    return unchecked((SByte)(Byte)value);

                case AssetType.UInt16:
                case AssetType.UInt16List:
                    return unchecked((UInt16)(Int16)value);

                case AssetType.UInt32:
                case AssetType.UInt32List:
                    return unchecked((UInt32)(Int32)value);

                case AssetType.UInt64:
                case AssetType.UInt64List:
                    return unchecked((UInt64)(Int64)value);

                default:
                    return value;
            }
        }

        /// <summary>
        /// Maps consumer types to storage types, keeping the bits: SByte to Byte and UInt16/32/64
        /// to Int16/32/64. For example UInt32 4294967295 becomes Int32 -1. Other types, UInt8
        /// included, pass through unchanged.
        /// </summary>
        private static Object ConvertUnsignedValuesForStorage(AssetType assetValueType, Object value)
        {
            if (value == null)
            {
                return null;
            }

            switch (assetValueType)
            {
                case AssetType.Int8:
                case AssetType.Int8List:
                    // SByte -56 becomes Byte 200.
                    return unchecked((Byte)(SByte)value);

                case AssetType.UInt16:
                case AssetType.UInt16List:
                    return unchecked((Int16)(UInt16)value);

                case AssetType.UInt32:
                case AssetType.UInt32List:
                    return unchecked((Int32)(UInt32)value);

                case AssetType.UInt64:
                case AssetType.UInt64List:
                    return unchecked((Int64)(UInt64)value);

                default:
                    return value;
            }
        }
    }
}
