/*
 * Collects detected device values for one scan machine. Once that scan machine has been stored, it
 * turns each value into a PreparedDetectedDevice. Each one pairs the value with the insert
 * accessor built from the scan machine's id.
 */
namespace MELRERO.Data.Protect.AssetInventory.Device {
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.Linq;
   using MELRERO.Core;
   using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;
   using MELRERO.Data.Protect.Properties;
   using MELRERO.Data.Protect.Results;

   internal sealed class DetectedDeviceResult {
      private readonly List<DetectedDeviceValue> _detectedDevicesValues;
      private readonly ScanMachine _scanMachine;

      internal DetectedDeviceResult( ScanMachine scanMachine ) {
         Argument.NotNull( scanMachine, "scanMachine" );

         _scanMachine = scanMachine;
         _detectedDevicesValues = new List<DetectedDeviceValue>();

         return;
      }

      internal void AddDetectedDeviceValue( DetectedDeviceValue detectedDeviceValue ) {
         _detectedDevicesValues.Add( detectedDeviceValue );
      }

      [SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" )]
      internal IEnumerable<PreparedDetectedDevice> PrepareForInsert() {
         // An Id of -1 marks a scan machine that has not been persisted yet. The check runs when
         // PrepareForInsert is called, but Select is lazy, so PrepareInsert runs only when the
         // result is enumerated, and again on every enumeration.
         if ( _scanMachine.Id == -1 ) {
            throw new InvalidOperationException(
               string.Format(
                  CultureInfo.CurrentCulture,
                  Resources.EntityMustBePersisted_1,
                  "ScanMachine" ) );
         }
         return _detectedDevicesValues.Select( value => new PreparedDetectedDevice( value, value.PrepareInsert( _scanMachine.Id ) ) );
      }
   }
}
