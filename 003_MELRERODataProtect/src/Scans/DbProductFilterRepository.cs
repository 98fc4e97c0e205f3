/*
 * Loads and saves the product filters of scan templates, converting database rows to
 * ProductHierarchyFilterSet objects and back. Every call takes its own connection from the
 * dispenser and hands it to a PatchProductFilterPersistManager for the query or merge. Reads open
 * the connection themselves, while AddOrUpdate requires a connection already enlisted in a
 * transaction.
 */
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public sealed class DbProductFilterRepository
    {
	    private readonly ConnectionDispenser _conn;

	    public DbProductFilterRepository() : this( DatabaseConfiguration.ConnectionString ) { }

	    public DbProductFilterRepository( string connectionString )
	    {
		    _conn = new ConnectionDispenser( connectionString );
	    }

	    public DbProductFilterRepository( Connection connection )
	    {
		    _conn = new ConnectionDispenser( connection );
	    }


		public async Task<ProductHierarchyFilterSet> FindAsync( int scanTemplateId, CancellationToken cancellationToken )
	    {
		    // Ids of zero or less are rejected before any database work.
		    Argument.Positive( scanTemplateId, nameof( scanTemplateId ) );

		    IList<PatchProductFilterAccessor> dbProductFilters;

		    using( var conn = _conn.AcquireConnection() )
		    {
			    await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
			    var persistManager = new PatchProductFilterPersistManager( conn );
				dbProductFilters = await persistManager.SelectByscanTemplateIdAsync( scanTemplateId, cancellationToken ).ConfigureAwait( false );
		    }

			// An empty result binds to an empty set whose PatchScanTemplateId is -1.
			return ProductHierarchyFilterSet.Bind( dbProductFilters );
	    }

	    internal void AddOrUpdate( int scanTemplateId, ProductHierarchyFilterSet productFilterSet )
	    {
		    Argument.Positive( scanTemplateId, nameof( scanTemplateId ) );
		    Argument.NotNull( productFilterSet, nameof( productFilterSet ) );

		    // PrepareInsert writes scanTemplateId into each filter's own accessor, so the filters
		    // held by productFilterSet are changed as a side effect.
		    var dbProductFilters = productFilterSet.Filters.Select( filter => filter.PrepareInsert( scanTemplateId ) ).ToArray();

		    using( var conn = _conn.AcquireConnection() )
		    {
			    // Merging is only allowed within a transaction the connection is enlisted in.
			    if( !conn.Enlisted )
			    {
				    throw new InvalidOperationException( Resources.MustBeEnlisted );
			    }

				var persistManager = new PatchProductFilterPersistManager( conn );
				persistManager.MergeByScanTemplateId( scanTemplateId, dbProductFilters );
			}
		}

		internal async Task<Dictionary<int, ProductHierarchyFilterSet>> FindAsync( IReadOnlyCollection<int> scanTemplateIds, CancellationToken cancellationToken )
		{
			using( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var persistManager = new PatchProductFilterPersistManager( conn );
				var productFilters = await persistManager.SelectByScanTemplateIdsAsync( new IdCollection( scanTemplateIds ), cancellationToken ).ConfigureAwait( false );
				// GroupJoin keeps every requested id even when no rows match: ids {5, 7} with rows
				// only for 5 give 7 an empty set. A duplicate id in scanTemplateIds makes
				// ToDictionary throw.
				return scanTemplateIds.GroupJoin( productFilters,
												 id => id,
												 patchProductFilter => patchProductFilter.ScanTemplateId,
												 ( id, patchProductFilters ) => (id, patchProductFilters.ToList()) )
													.ToArray()
													.ToDictionary( pair => pair.id, pair => ProductHierarchyFilterSet.Bind( pair.Item2 ) );
			}
		}
    }
}
