/*
 * Pairs a detected device value with the AssetValueAccessor prepared to insert it, so the stored
 * row can be traced back to its value. Identity depends only on the detected value.
 */
namespace MELRERO.Data.Protect.AssetInventory.Device {
   using System;
   using System.Diagnostics.CodeAnalysis;
   using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;

   internal sealed class PreparedDetectedDevice : IEquatable<PreparedDetectedDevice> {
      private readonly AssetValueAccessor _assetValueAccessor;
      private readonly DetectedDeviceValue _detectedDeviceValue;

      internal PreparedDetectedDevice(
         DetectedDeviceValue detectedDeviceValue, AssetValueAccessor assetValueAccessor ) {

         _assetValueAccessor = assetValueAccessor;
         _detectedDeviceValue = detectedDeviceValue;

         return;
      }


      internal AssetValueAccessor AssetValueAccessor {
         get { return _assetValueAccessor; }
      }

      internal DetectedDeviceValue DetectedDeviceValue {
         get { return _detectedDeviceValue; }
      }

      public override bool Equals( object obj ) {
         return Equals( obj as PreparedDetectedDevice );
      }

      /// <summary>
      /// Hashes only the detected value, in step with Equals, so the accessor never affects lookups
      /// in sets or dictionaries.
      /// </summary>
      public override int GetHashCode() {
         return _detectedDeviceValue.GetHashCode();
      }


      #region IEquatable<PreparedDetectedDevice> Members

      public bool Equals( PreparedDetectedDevice other ) {
         if ( ReferenceEquals( this, other ) ) {
            return true;
         }
         if ( null == other ) {
            return false;
         }
         // Two instances that hold equal detected values count as equal even when their accessors
         // differ.
         return _detectedDeviceValue.Equals( other._detectedDeviceValue );
      }
      #endregion
   }
}
