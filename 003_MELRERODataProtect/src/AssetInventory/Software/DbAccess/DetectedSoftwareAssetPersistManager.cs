/*
 * Writes detected-software rows in bulk and reads back the software found on a chosen set of scan
 * machines. Inserts go straight to the base class's bulk insert, with column mappings taken from
 * the accessor type. A read takes the machine ids, builds a two-statement text command that passes
 * them as a table-valued parameter, and hands it to the base class's multiple-result reader. That
 * call returns a pair of lists: software title rows, then detection rows. The command is disposed
 * once the read finishes.
 */
using System;

using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
	[ GeneratedCode( "DbalGenerator", "2.19.34467.0" ) ]
	internal sealed class DetectedSoftwareAssetPersistManager : PersistManagerBase
	{//GENERATED CODE------------------------------------------------------------

		private const string TableName = "[dbo].[DetectedSoftwareAsset]";

		private const string SelectSoftwareAssetsByScanMachineIdsQuery = @"SELECT title.[id], title.[productCode], title.[name], title.[displayVersion], title.[publisher], title.[msiVersionNumber] FROM [dbo].[SoftwareTitle] AS title INNER JOIN [dbo].[DetectedSoftwareAsset] AS detected ON detected.[softwareTitleId] = title.[id] INNER JOIN @pids AS selectedScanMachines ON detected.[scanMachineId] = selectedScanMachines.[Id]; SELECT detected.[id], detected.[languageId], detected.[installDate], detected.[scanMachineId], detected.[estimatedSize], detected.[softwareTitleId] FROM [dbo].[DetectedSoftwareAsset] AS detected INNER JOIN @pids AS selectedScanMachines ON detected.[scanMachineId] = selectedScanMachines.[Id]";

		internal DetectedSoftwareAssetPersistManager( Connection connection ) : base( connection ) { }

		internal Task BulkInsertAsync( IEnumerable<DetectedSoftwareAssetAccessor> accessors, CancellationToken cancellationToken )
		{
			return base.BulkInsertAsync( TableName, accessors, DetectedSoftwareAssetAccessor.CreateBulkCopyColumnMappings, cancellationToken );
		}

		internal async Task<Tuple<IList<SoftwareTitleAccessor>, IList<DetectedSoftwareAssetAccessor>>> SelectSoftwareAssetsByScanMachineIdsAsync( IdCollection ids, CancellationToken cancellationToken )
		{
			// An empty collection is not rejected; the joins against an empty @pids simply yield
			// two empty result sets.
			if( ids == null ) throw new ArgumentNullException( "ids" );

			// The using block disposes the command after the awaited read ends, whether the read
			// completes, faults or is cancelled.
			using( var cmd = CreateSelectSoftwareAssetsByScanMachineIdsCommand( ids ) )
			{
				return await PopulateMultipleResultListAsync<SoftwareTitleAccessor, DetectedSoftwareAssetAccessor>( cmd, cancellationToken ).ConfigureAwait( false );
			}
		}

		[ SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" ) ]
		private static SqlCommand CreateSelectSoftwareAssetsByScanMachineIdsCommand( IdCollection ids )
		{
			// The command is declared outside the try so that the catch can dispose it if setup
			// fails after creation; the bare throw keeps the original exception.
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectSoftwareAssetsByScanMachineIdsQuery );
				cmd.CommandType = CommandType.Text;
				// The ids travel as one structured parameter of server table type
				// [dbo].[IdSelection], so any number of machines costs a single round trip.
				cmd.Parameters.Add( new SqlParameter( "@pids", SqlDbType.Structured ) { TypeName = "[dbo].[IdSelection]" } ).Value = ids;

				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static readonly string[] _keyNames =
		{
			"id"
		};

		private static readonly string[] _columnNames =
		{
			"languageId",  
			"installDate",  
			"scanMachineId",  
			"estimatedSize",  
			"softwareTitleId" 
		};
	}
}
