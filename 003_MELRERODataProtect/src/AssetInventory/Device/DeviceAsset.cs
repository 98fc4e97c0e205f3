/*
 * Groups detected values into device assets. Values that share class, instance and scan-machine id
 * form one asset. The three Bind overloads differ only in how they find the machine summary for a
 * scan-machine id: from a dictionary, as one fixed machine, or none at all. All of them delegate
 * to BindInternal, which turns accessor rows into values, merges them by that identity, and
 * attaches ordered list items to array-typed values.
 */
namespace MELRERO.Data.Protect.AssetInventory.Device {
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;
   using MELRERO.Data.Protect.Machines;

   public sealed class DeviceAsset : IEquatable<DeviceAsset> {
      #region Fields
      private readonly string _className;
      private readonly List<DetectedDeviceValue> _detectedValues;
      private readonly short _instance;
      private readonly MachineSummary _machine;
      private readonly int _scanMachineId;
      #endregion

      internal DeviceAsset(
         MachineSummary machine,
         DetectedDeviceValue value,
         int definitionCount ) {
         _className = value.Class;
         _instance = value.Instance;
         _scanMachineId = value.ScanMachineId;
         // Capacity is the number of definitions, since that is the most values one asset can get
         // from a single bind. The first value is always added, so an asset is never empty.
         _detectedValues = new List<DetectedDeviceValue>( definitionCount ) {value};
         _machine = machine;
      }

      public override bool Equals( object obj ) {
         return Equals( obj as DeviceAsset );
      }

      public override int GetHashCode() {
         // Hashes the same three fields that Equals compares, so a probe asset in BindInternal
         // lands on an existing asset that has the same identity.
         return _className.GetHashCode() ^ _instance.GetHashCode() ^ _scanMachineId.GetHashCode();
      }


      #region IEquatable<DeviceAsset> Members

      public bool Equals( DeviceAsset other ) {
         if ( ReferenceEquals( this, other ) ) {
            return true;
         }
         if ( null == other ) {
            return false;
         }
         // Class is compared ordinally. The machine summary and the detected values play no part
         // in equality.
         return _scanMachineId == other._scanMachineId && _instance == other._instance
            && string.Equals( _className, other._className, StringComparison.Ordinal );
      }
      #endregion

      internal static DeviceAsset[] Bind(
         Dictionary<int, MachineSummary> machines,
         IEnumerable<AssetDefinitionAccessor> definitionAccessors,
         IList<AssetValueAccessor> valueAccessors,
         IEnumerable<AssetValueListAccessor> valueListAccessors ) {

         // A value whose ScanMachineId is not a key in machines makes the dictionary indexer throw
         // KeyNotFoundException.
         return BindInternal(
            scanMachineId => machines[scanMachineId],
            definitionAccessors,
            valueAccessors,
            valueListAccessors );
      }

      internal static DeviceAsset[] Bind(
         MachineSummary machine,
         IEnumerable<AssetDefinitionAccessor> definitionAccessors,
         IEnumerable<AssetValueAccessor> valueAccessors,
         IEnumerable<AssetValueListAccessor> valueListAccessors ) {

         return BindInternal(
            id => machine,
            definitionAccessors,
            valueAccessors,
            valueListAccessors );
      }

      internal static DeviceAsset[] Bind(
         IEnumerable<AssetDefinitionAccessor> definitionAccessors,
         IEnumerable<AssetValueAccessor> valueAccessors,
         IEnumerable<AssetValueListAccessor> valueListAccessors ) {

         return BindInternal(
            id => null,
            definitionAccessors,
            valueAccessors,
            valueListAccessors );
      }

      private void AddDetectedValue( DetectedDeviceValue value ) {
         _detectedValues.Add( value );
      }

      private static DeviceAsset[] BindInternal(
         Func<int, MachineSummary> getMachineByScanMachineId,
         IEnumerable<AssetDefinitionAccessor> definitionAccessors,
         IEnumerable<AssetValueAccessor> valueAccessors,
         IEnumerable<AssetValueListAccessor> valueListAccessors ) {
         // Definitions are keyed by Id; ToDictionary throws on a duplicate Id. A value row whose
         // AssetDefinitionId has no definition makes the indexer below throw.
         var definitionsById = definitionAccessors.ToDictionary( definition => definition.Id, AssetDefinition.Bind );
         var assetsByUniqueness = new Dictionary<DeviceAsset, DeviceAsset>();

         var valueListsByAssetValueId =
            valueListAccessors.ToLookup( accessor => accessor.AssetValueId );

         foreach ( AssetValueAccessor valueAccessor in valueAccessors ) {
            var value = DetectedDeviceValue.Bind( valueAccessor, definitionsById[valueAccessor.AssetDefinitionId] );

            // A new asset is built for every row and used as a lookup key. Only the first asset
            // for each identity is kept. For example, two rows for class "A", instance 0 and scan
            // machine 7 yield one asset with two values.
            var asset = new DeviceAsset( getMachineByScanMachineId( value.ScanMachineId ), value, definitionsById.Count );

            DeviceAsset existingAsset;
            if ( !assetsByUniqueness.TryGetValue( asset, out existingAsset ) ) {
               assetsByUniqueness.Add( asset, asset );
            }
            else {
               existingAsset.AddDetectedValue( value );
            }

            // Only array-typed values receive list items. A value id with no list rows gets an
            // empty sequence from the lookup, not an error.
            if ( !value.ValueType.IsArrayType() ) {
               continue;
            }
            IEnumerable<AssetValueListAccessor> valueLists = valueListsByAssetValueId[valueAccessor.Id];
            // Items are sorted by Ordinal so the list keeps its stored order.
            value.AddValueList( from accessor in valueLists.OrderBy( accessor => accessor.Ordinal ) select accessor.Value );
         }
         return assetsByUniqueness.Values.ToArray();
      }

      #region Properties
      public string Class {
         get { return _className; }
      }

      public IList<DetectedDeviceValue> DetectedValues {
         get { return _detectedValues; }
      }

      public string Domain {
         get { return _machine.Domain; }
      }

      public short Instance {
         get { return _instance; }
      }

      public string MachineName {
         get { return _machine.MachineName; }
      }

      public int ScanMachineId {
         get { return _scanMachineId; }
      }
      #endregion
   }
}
