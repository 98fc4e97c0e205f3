/*
 * Returns the software assets recorded for a set of machines. Machines without a latest asset scan
 * id are skipped. One machine uses a single-id query and several machines use a set-based query.
 * Each call opens its own connection from the dispenser, disposes it after the read, and wraps the
 * rows as SoftwareAsset objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.AssetInventory.Software
{
	public sealed class DbSoftwareAssetRepository : ISoftwareAssetRepository
	{
		private readonly ConnectionDispenser _connection;

		/// <summary>
		/// Uses the configured connection string.
		/// </summary>
		public DbSoftwareAssetRepository() : this( DatabaseConfiguration.ConnectionString ) { }
		public DbSoftwareAssetRepository( string connectionString )
		{
			_connection = new ConnectionDispenser( connectionString );
		}

		public DbSoftwareAssetRepository( Connection connection )
		{
			_connection = new ConnectionDispenser( connection );
		}

		public async Task<IReadOnlyList<SoftwareAsset>> FindAsync( IEnumerable<MachineSummary> machineSummaries, CancellationToken cancellationToken )
		{
			Argument.NotNull( machineSummaries, "machineSummaries" );

			// The sequence is materialized once, so the Count checks and the [0] index below don't
			// enumerate the caller's sequence again.
			var summaryList = machineSummaries.AsReadOnlyList();
			if( summaryList.Count == 0 ) return Array.Empty<SoftwareAsset>();

			IList<SoftwareAssetAccessor> accessors;

			if( summaryList.Count > 1 )
			{
				// Drops unscanned machines and removes repeated ids. For example, A (scanned), B
				// (no scan) and A again yield the single id A. If nothing remains, the database is
				// never touched.
				var validMachinesSelection = new IdCollection( summaryList.Where( ( machine ) => machine.LatestAssetScanId.HasValue ).Select( ( machine ) => machine.UniqueId ).Distinct() );
				if( validMachinesSelection.Count == 0 ) return Array.Empty<SoftwareAsset>();

				using( var conn = _connection.AcquireConnection() )
				{
					await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
					var persist = new SoftwareAssetPersistManager( conn );
					accessors = await persist.SelectSoftwareAssetsByMachinesAsync( validMachinesSelection, cancellationToken ).ConfigureAwait( false );
				}
				// The accessor list is fully read before the connection's using block ends, so
				// binding after disposal works on data already in memory.
				return SoftwareAsset.Bind( accessors );
			}

			// Exactly one summary remains here, because the zero and many cases returned earlier.
			var selectedMachine = summaryList[0];
			if( !selectedMachine.LatestAssetScanId.HasValue ) return Array.Empty<SoftwareAsset>();

			using( var conn = _connection.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var persist = new SoftwareAssetPersistManager( conn );
				accessors = await persist.SelectSoftwareAssetsByMachineAsync( selectedMachine.UniqueId, cancellationToken ).ConfigureAwait( false );
			}

			return SoftwareAsset.Bind( accessors );
		}
	}
}
