/*
 * Loads device assets from the database for a category or a set of scan-machine ids. Each lookup
 * takes a connection from the shared dispenser, opens it, and asks an AssetValuePersistManager for
 * definition, value and value-list rows. It then hands those rows to DeviceAsset.Bind, which
 * groups them into assets. The connection is disposed before binding, so binding works only on
 * rows that were already read. Inputs that select nothing return an empty array without touching
 * the database.
 */
namespace MELRERO.Data.Protect.AssetInventory.Device {
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using System.Threading.Tasks;
   using MELRERO.Core;
   using MELRERO.Core.Collections.Generic;
   using MELRERO.Data.Configuration;
   using MELRERO.Data.DbAccessLayer;
   using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;
   using MELRERO.Data.Protect.Machines;
   using MELRERO.Data.Protect.Scans.DbAccess;

   /// <summary>
   ///    Expose method to deal with device and device class assets.
   /// </summary>
   public sealed class DbDeviceAssetRepository : IDeviceAssetRepository {
      #region Fields
      /// <summary>
      /// Every query acquires its own connection from this dispenser and disposes it inside a using
      /// block once the rows are read.
      /// </summary>
      private readonly ConnectionDispenser _connection;
      #endregion

      #region Construction
      /// <summary>
      ///    Creates a new instance using Data Protect's configured connection.
      /// </summary>
      public DbDeviceAssetRepository() : this( DatabaseConfiguration.ConnectionString ) {
      }

      /// <summary>
      ///    Creates a new instance given a connections string.
      /// </summary>
      public DbDeviceAssetRepository( String connectionString ) {
         _connection = new ConnectionDispenser( connectionString );
      }

      /// <summary>
      ///    Creates a new instance given a connection.
      /// </summary>
      public DbDeviceAssetRepository( Connection connection ) {
         _connection = new ConnectionDispenser( connection );
      }
      #endregion

      #region IDeviceAssetRepository Members

      /// <summary>
      /// Returns an empty array when the sequence is empty or when no machine in it has a latest
      /// asset scan; in those cases no connection is opened.
      /// </summary>
      public async Task<IReadOnlyList<DeviceAsset>> FindAsync(
         IEnumerable<MachineSummary> machineSummaries,
         String category,
         CancellationToken cancellationToken ) {
         Argument.NotNull(machineSummaries, "machineSummaries");
         Argument.NotNull(category, "category");

         // The sequence is turned into a list once, so the count checks and the read of element 0
         // see the same items.
         IReadOnlyList<MachineSummary> machinesByName = machineSummaries.AsReadOnlyList();

         if ( machinesByName.Count == 0 ) {
            return Array.Empty<DeviceAsset>();
         }

         switch ( machinesByName.Count ) {
            // With one machine, LatestAssetScanId only decides whether to query at all; the query
            // itself is keyed by the machine's UniqueId and the category.
            case 1: {
               MachineSummary selectedMachine = machinesByName[0];
               int? assetScanId = selectedMachine.LatestAssetScanId;
               if ( !assetScanId.HasValue ) {
                  return Array.Empty<DeviceAsset>();
               }

               Tuple<IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>,
                  IList<AssetValueListAccessor>> values;

               using ( Connection conn = _connection.AcquireConnection() ) {
                  await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
                  var manager = new AssetValuePersistManager( conn );
                   values = await manager.SelectByMachineIdAsync(category, selectedMachine.UniqueId, cancellationToken).ConfigureAwait(false);
               }

               // Every value row is attributed to the one selected machine, whatever scan-machine
               // id it carries.
               return DeviceAsset.Bind( selectedMachine, values.Item1, values.Item2, values.Item3 ).ToArray();
            }

            default: {
               // Machines without a latest asset scan are dropped. Grouping by UniqueId collapses
               // duplicate summaries for one machine into one key, and only the first summary in
               // each group is used later.
               ILookup<int, MachineSummary> validMachinesSelection = machinesByName
                  .Where(machine => machine.LatestAssetScanId.HasValue)
                  .ToLookup(machine => machine.UniqueId);

               if ( validMachinesSelection.Count == 0 ) {
                  return Array.Empty<DeviceAsset>();
               }

               Tuple<IList<ScanMachineSelectionAccessor>, IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>,
                  IList<AssetValueListAccessor>> bindings;
               using ( Connection conn = _connection.AcquireConnection() ) {
                  await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
                  var manager = new AssetValuePersistManager( conn );
                   // Only the distinct machine ids that survived the filter are sent to the query.
                   bindings = await manager.SelectByMachineIdsClassNameAsync(new IdCollection(validMachinesSelection.Select(grouping => grouping.Key)), category, cancellationToken).ConfigureAwait(false);
               }

               // Each scan-machine row's Id is mapped to the first summary for its MachineId.
               // DeviceAsset.Bind can then find the machine for every value row through that row's
               // ScanMachineId.
               return DeviceAsset.Bind(
                  bindings.Item1.ToDictionary( scanMachine => scanMachine.Id,
                     scanMachine => validMachinesSelection[scanMachine.MachineId].First() ), bindings.Item2, bindings.Item3,
                  bindings.Item4  ).ToArray();
            }
         }
      }

      public async Task<IReadOnlyList<DeviceAsset>> FindByScanMachineIdsAsync(
         IEnumerable<int> scanMachineIds, CancellationToken cancellationToken ) {
         Argument.NotNull(scanMachineIds, "scanMachineIds");

         // An empty id set returns at once without opening a connection.
         var ids = new IdCollection(scanMachineIds);
         if (ids.Count == 0) {
            return Array.Empty<DeviceAsset>();
         }

         Tuple<IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>,
            IList<AssetValueListAccessor>> values;

         using ( Connection conn = _connection.AcquireConnection() ) {
            await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
            var manager = new AssetValuePersistManager( conn );
            values = await manager.SelectByScanMachineIdsAsync( ids, cancellationToken ).ConfigureAwait( false );
         }

         // Assets bound here carry no machine summary, only their scan-machine id.
         return DeviceAsset.Bind( values.Item1, values.Item2, values.Item3 );
      }
      #endregion
   }
}
